using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Event arguments for an event that sends an <see cref="ICommandBarItem"/>.
	/// </summary>
	public class CommandBarItemEventArgs : EventArgs
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CommandBarItemEventArgs"/> class.
		/// </summary>
		/// <param name="item">item</param>
		/// <param name="index">index</param>
		public CommandBarItemEventArgs(ICommandBarItem item, int index)
		{
			// No check is made here. Item may be null and Index may be any value.
			Item = item;
			Index = index;
		}
        #endregion

		#region Public Properties

		/// <summary>
		/// Gets the <see cref="ICommandBarItem"/> that is relevent to the event.
		/// </summary>
		public ICommandBarItem Item { get; }

		/// <summary>
		/// Gets the item index that this event applies to.
		/// </summary>
		public int Index { get; }
        #endregion
    }
}
