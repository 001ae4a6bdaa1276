/*
 * Adapts a parameterless action and an optional predicate to WPF's ICommand so views can bind to
 * them. CanExecuteChanged forwards subscriptions to CommandManager.RequerySuggested, so WPF
 * re-queries CanExecute by itself.
 */
using System;
using System.Windows.Input;

namespace Vp790Calc
{
    internal class RealyCommand : ICommand
    {
        readonly Func<bool> _canexecue;
        readonly Action _execue;
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public RealyCommand(Action EX)
            : this(EX, null)
        {

        }

        public RealyCommand(Action Execue, Func<bool> Canexecue)
        {
            _canexecue = Canexecue;
            _execue = Execue;
        }


        /// <summary>
        /// A null predicate, as from the one-argument constructor, means the command can always
        /// execute.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_canexecue == null)
                return true;
            return _canexecue();
        }


        public void Execute(object parameter)
        {
            _execue();

        }
    }
}
