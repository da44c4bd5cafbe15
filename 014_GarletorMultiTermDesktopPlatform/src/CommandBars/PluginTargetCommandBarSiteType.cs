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
		Global,

		// The same sites under the names the terminology views use: the application's own command bars, and the
		// ribbon, pane and list command bars of the view that TargetCommandBarSiteId names.
		ApplicationStart = Window,
		Ribbon = View,
		SDLMTStudioView = View,
		ApplicationView = View,
		ActiveDocument = View,
		DockPaneActionControlBar = View,
		SimpleActionGroup = View,
		ListView = View,
		UserControl = View
	}
}
