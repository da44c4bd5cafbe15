namespace Garletor.Platform.UI
{
	/// <summary>
	/// Asks the main window to show the ribbon again as it was: in full when it was visible, else
	/// its tabs only.
	/// </summary>
	public class RestoreRibbonEvent
	{
		public bool WasRibbonVisible { get; set; }
	}
}
