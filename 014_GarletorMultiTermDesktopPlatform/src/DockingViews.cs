namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// The method that will handle a <see cref="IViewPart"/> event that has a cancellable event data.
    /// </summary>
    public delegate void ViewPartStateCancelEventHandler(IViewWithParts view, IViewPartReference viewPartReference, ref bool cancel);

    /// <summary>
    /// The method that will handle a <see cref="IViewPart"/> event.
    /// </summary>
    public delegate void ViewPartStateEventHandler(IViewWithParts view, IViewPartReference viewPartReference);
}
