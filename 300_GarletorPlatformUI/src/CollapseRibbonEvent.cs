namespace Garletor.Platform.UI
{
	/// <summary>
	/// Asks the main window to show only the ribbon's tabs.
	/// </summary>
	public class CollapseRibbonEvent
	{
	}
}
