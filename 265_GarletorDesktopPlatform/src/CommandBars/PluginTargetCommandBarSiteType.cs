namespace Garletor.Desktop.Platform.CommandBars;

/// <summary>
/// Identifies the kind of site whose command bars an action is added to.
/// </summary>
public enum PluginTargetCommandBarSiteType
{
	/// <summary>
	/// Numeric values are explicit, so existing members keep their numbers when new ones are added.
	/// </summary>
	Window = 0,
	View = 1,
	ViewPart = 2,
	ViewPartCommandBarProvider = 3
}
