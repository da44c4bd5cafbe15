using MideLix.ProjectManagement.UI.Helpers;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// Asks the projects list to sort by an option.
    /// </summary>
    public class SortingAppliedEvent
    {
        public SortingAppliedEvent(SortingOptions selectedSortingOption, bool sortingAppliedOnLoading)
        {
            SelectedSortingOption = selectedSortingOption;
            SortingAppliedOnLoading = sortingAppliedOnLoading;
        }

        public SortingOptions SelectedSortingOption { get; }

        public bool SortingAppliedOnLoading { get; }
    }
}
