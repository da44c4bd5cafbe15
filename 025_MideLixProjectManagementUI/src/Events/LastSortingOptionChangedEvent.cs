using MideLix.ProjectManagement.UI.Helpers;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The last sorted field of the projects list changed.
    /// </summary>
    public class LastSortingOptionChangedEvent
    {
        public LastSortingOptionChangedEvent(SortingOptions sortingOption)
        {
            SortingOption = sortingOption;
        }

        public SortingOptions SortingOption { get; }
    }
}
