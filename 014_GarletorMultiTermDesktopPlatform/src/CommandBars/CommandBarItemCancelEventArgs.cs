namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// CommandBarItemCancelEventArgs is used when sending command bar item cancellation notifications.
	/// </summary>
	public class CommandBarItemCancelEventArgs : CommandBarItemEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CommandBarItemCancelEventArgs"/> class.
		/// </summary>
		/// <param name="item">The item to pass in the cancel event hander.</param>
		/// <param name="index">The index of the command bar item.</param>
		public CommandBarItemCancelEventArgs(ICommandBarItem item, int index) : base(item, index)
		{
		}

		/// <summary>
		/// Gets or sets a value indicating whether to cancel item modification.
		/// </summary>
		/// <value><c>true</c> if to cancel item modification; otherwise, <c>false</c>.</value>
		public bool Cancel
		{
			// Handlers set this to true to ask that the item modification not go ahead.
			get;
			set;
		}
	}
}
