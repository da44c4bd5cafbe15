namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// Project tabs were opened in the manager view, or all of them closed.
    /// </summary>
    public class OpenedProjectTabsCountChangedEvent
    {
        public OpenedProjectTabsCountChangedEvent(bool areProjectsOpened)
        {
            AreTabsOpened = areProjectsOpened;
        }

        public bool AreTabsOpened { get; }
    }
}
