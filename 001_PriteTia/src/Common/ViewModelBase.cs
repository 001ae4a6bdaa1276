/*
 * Raises PropertyChanged for derived view models, which name the property with a lambda such as x
 * => x.Title; the member name is read from the expression and passed to the event.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace PriteTia.Common
{
	public class ViewModelBase<TViewModel> : INotifyPropertyChanged
	{
		private PropertyChangedEventHandler _propertyChanged;
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		#region Methods

		protected virtual void NotifyPropertyChanged<TResult>(Expression<Func<TViewModel, TResult>> property)
		{
			// The cast needs the body to be a plain member access: x => x.Title yields "Title",
			// while a computed body throws InvalidCastException.
			string propertyName = ((MemberExpression)property.Body).Member.Name;
			InternalNotifyPropertyChanged(propertyName);
		}

		protected void InternalNotifyPropertyChanged(string propertyName)
		{
			if (_propertyChanged != null)
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
}
