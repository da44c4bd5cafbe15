namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Identifies where an action was executed from
	/// </summary>
	public enum ActionOrigin
	{
		/// <summary>
		/// The executing code can see which of these the action was started from, for example
		/// through IOriginAwareAction.
		/// </summary>
		Keyboard,
		Menu,
		Toolbar,
		QuickAccessToolbar
	}
}
