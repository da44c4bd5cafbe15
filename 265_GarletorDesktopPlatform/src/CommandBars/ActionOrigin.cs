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
		QuickAccessToolbar,

		/// <summary>
		/// A button of a command bar or of the ribbon.
		/// </summary>
		CommandBar,

		/// <summary>
		/// The button part of a split menu button.
		/// </summary>
		Button,

		/// <summary>
		/// The ribbon itself, e.g. its quick customize menu.
		/// </summary>
		Ribbon,

		/// <summary>
		/// The quick access toolbar, by the name the ribbon customization uses for it.
		/// </summary>
		QATLocation = QuickAccessToolbar,

		/// <summary>
		/// No origin is known: the action was started by code that names none (its plain Execute).
		/// </summary>
		Unknown,

		/// <summary>
		/// The program itself, following a change of context (e.g. another active document).
		/// </summary>
		Contextual
	}
}
