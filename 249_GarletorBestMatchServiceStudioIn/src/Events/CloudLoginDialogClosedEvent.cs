namespace Garletor.BestMatchServiceStudioIntegration.Common.Events
{
    /// <summary>
    /// Published when the cloud sign-in dialog closes, whatever the user did in it.
    /// </summary>
    public class CloudLoginDialogClosedEvent
    {
    }
}
