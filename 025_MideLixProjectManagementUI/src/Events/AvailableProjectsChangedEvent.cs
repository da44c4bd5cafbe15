namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The projects list's count changed; tells whether the list is empty.
    /// </summary>
    public class AvailableProjectsChangedEvent
    {
        public AvailableProjectsChangedEvent(bool isEmptyList)
        {
            IsEmptyList = isEmptyList;
        }

        public bool IsEmptyList { get; }
    }
}
