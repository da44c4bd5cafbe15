namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// Asks the studio window to show the projects view.
    /// </summary>
    public class SwitchToProjectsViewEvent
    {
    }
}
