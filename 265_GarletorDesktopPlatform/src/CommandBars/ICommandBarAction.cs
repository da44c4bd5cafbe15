using System;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A command bar item that shows and runs one action.
	/// </summary>
	public interface ICommandBarAction : ICommandBarItem, IRibbonCustomizationItem
	{
		/// <summary>
		/// Raised when the item runs its action.
		/// </summary>
		event EventHandler Executed;

		IAction Action { get; }

		bool ShowText { get; set; }

		string Text { get; set; }

		bool ShowIcon { get; set; }

		void Execute();
	}
}
