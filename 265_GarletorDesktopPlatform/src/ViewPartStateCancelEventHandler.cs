namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Handles a coming change of a view part's state in a view; setting <paramref name="cancel"/> stops it.
    /// </summary>
    public delegate void ViewPartStateCancelEventHandler(IViewWithParts view, IViewPartReference viewPartReference, ref bool cancel);
}
