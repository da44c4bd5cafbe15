namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Delegate definition for docking view part site event handling.
	/// </summary>
	/// <param name="site">The site.</param>
	public delegate void ViewPartSiteEventHandler(IViewPartSite site);
}
