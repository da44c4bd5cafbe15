namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The last open project tab of the manager view closed.
    /// </summary>
    public class AllProjectTabsClosedEvent
    {
    }
}
