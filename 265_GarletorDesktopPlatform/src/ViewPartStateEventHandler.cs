namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Handles a change of a view part's state in a view.
    /// </summary>
    public delegate void ViewPartStateEventHandler(IViewWithParts view, IViewPartReference viewPartReference);
}
