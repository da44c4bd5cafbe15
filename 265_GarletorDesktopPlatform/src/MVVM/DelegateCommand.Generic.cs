using System;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform.MVVM
{
	public class DelegateCommand<T> : ICommand
	{
		private readonly Action<T> _execute;
		private readonly Predicate<T> _canExecute;

		/// <summary>
		/// The default predicate always allows execution.
		/// </summary>
		public DelegateCommand( Action<T> execute ) : this( execute, _ => { return true; })
		{
		}

		public DelegateCommand( Action<T> execute, Predicate<T> canExecute )
		{
			if (canExecute == null)
			{
				throw new ArgumentNullException( "canExecute" );
			}

			if (execute == null)
			{
				throw new  ArgumentNullException( "execute" );
			}

			_execute = execute;
			_canExecute = canExecute;
		}

		public void Execute( object parameter )
		{
			// A null parameter with a value-type T fails on unboxing, and a parameter of the wrong
			// type throws InvalidCastException. CanExecute casts the same way.
			_execute( (T)parameter );
		}

		public bool CanExecute( object parameter )
		{
			return _canExecute( (T)parameter );
		}

		public event EventHandler CanExecuteChanged;

		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged.Raise( this );
		}
	}
}
