namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Handler of an event about one view part.
	/// </summary>
	public delegate void ViewPartEventHandler(IViewPart viewPart);
}
