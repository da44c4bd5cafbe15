using System;
using System.Windows.Input;

namespace Garletor.Desktop.Platform.MVVM
{
	/// <summary>
	/// Represents a command interface used for delegating commands as a parameter to plug-ins.
	/// </summary>
	public class DelegateCommand : DelegateCommand<object>
	{
		#region ICommand Members

		/// <summary>
		/// Initializes a new instance of the DelegateCommand class.
		/// </summary>
		/// <param name="execute">ICommand.Execute method description.</param>
		public DelegateCommand(Action execute) : base(execute != null ? x => execute() : null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DelegateCommand"/> class.
		/// </summary>
		/// <param name="execute">ICommand.Execute method description.</param>
		/// <param name="canExecute">ICommand.CanExecute method description.</param>
		public DelegateCommand(Action execute, Func<bool> canExecute)
			: base(execute != null ? x => execute() : null, canExecute != null ? x => canExecute() : null)
		{
		}

		#endregion
	}
}
