namespace Garletor.Desktop.Platform.InternalUI
{
    /// <summary>
    /// The content control of a view with view parts: it lays the parts out and shows the active one.
    /// </summary>
    public interface IViewWithPartsContentControl : IInternalUIControl
    {
        void SetActiveViewPart(IViewPartReference viewPartReference);

        void NotifyViewPartRemoved(IViewPartReference viewPartReference);
    }
}
