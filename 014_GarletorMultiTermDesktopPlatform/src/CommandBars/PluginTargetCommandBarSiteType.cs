namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Where a plug-in's command bar item is placed.
	/// </summary>
	public enum PluginTargetCommandBarSiteType
	{
		Window,
		View,
		ViewPart,
		ViewPartCommandBarProvider,

		/// <summary>
		/// Not tied to a window, view or view part: its shortcut works everywhere.
		/// </summary>
		Global
	}
}
