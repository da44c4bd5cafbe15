namespace Garletor.Desktop.IntegrationApi.Notifications.Events
{
    /// <summary>
    ///     The StudioWindowCreatedNotificationEvent is raised after the Studio window has been created.
    /// </summary>
    public class StudioWindowCreatedNotificationEvent
    {
    }
}
