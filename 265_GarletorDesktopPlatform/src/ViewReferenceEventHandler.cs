namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Represents the method that will handle the EnabledChanged and the AvailableChanged events.
    /// </summary>
    /// <param name="viewReference">The view reference</param>
    public delegate void ViewReferenceEventHandler(IViewReference viewReference);
}
