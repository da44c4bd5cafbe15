namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// The action styles defines how an action will be rendered in the command bar.
	/// </summary>
	public enum ActionStyle
	{
		/// <summary>
		/// The action is rendered as a normal push button, only toggles when pressed.
		/// </summary>
		PushButton,
		/// <summary>
		/// The action is rendered as a toggle button and toggle the Checked property when cliked.
		/// When you provide action of this type the command bar will toggle the Checked property
		/// and call back into the action with ExecuteAction(). If AllowToggle in the 
		/// event args that are sent with the request is set to true then the action should 
		/// execute the action in the callback and return true.
		/// </summary>
		ToggleButton,
		/// <summary>
		/// The action is rendered as a toggle button as described and can additionally update the icon.
		/// If implemented the action should respect the Checked property and update the visual state of the action to indicate. 
		/// </summary>
		ToggleButtonWithIcon
	}
}
