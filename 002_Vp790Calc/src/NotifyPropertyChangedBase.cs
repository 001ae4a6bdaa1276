/*
 * Base for bindable classes: SetProperty stores a value and raises PropertyChanged with the given
 * name only when the default equality comparer finds it different, so assigning an equal value
 * stays silent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Vp790Calc
{
    class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetProperty<T>(ref T field, T value, string name)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;

                PropertyChangedEventHandler handler = PropertyChanged;

                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }
    }
}
