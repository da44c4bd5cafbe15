using MideLix.ProjectManagement.UI.Helpers;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The sorting option of the projects list changed.
    /// </summary>
    public class SortingOptionChangedEvent
    {
        public SortingOptionChangedEvent(SortingOptions sortingOption)
        {
            SortingOption = sortingOption;
        }

        public SortingOptions SortingOption { get; }
    }
}
