namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Controls how much space an action requires.
	/// </summary>
	public enum ActionSize
	{
		/// <summary>
		/// Default size will show small icons and text if possible.
		/// </summary>
		Default,
		/// <summary>
		/// Image only will only show the icon for the action if available.
		/// </summary>
		ImageOnly,
		/// <summary>
		/// Normal size icons and text if possible.
		/// </summary>
		Normal,
		/// <summary>
		/// Large size icons and text if possible.
		/// </summary>
		Large
	}
}
