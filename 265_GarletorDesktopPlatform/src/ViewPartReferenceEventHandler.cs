namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Delegate definition for view part reference event handling.
	/// </summary>
	/// <param name="viewPartReference">The view part reference.</param>
	public delegate void ViewPartReferenceEventHandler(IViewPartReference viewPartReference);
}
