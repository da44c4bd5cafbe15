using System.Collections.Generic;
using MideLix.ProjectManagement.UI.Helpers;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// Sorts the projects list and keeps the chosen sorting in the user's settings.
    /// </summary>
    public interface IProjectSortingService
    {
        void GetSortingSettings();

        void SaveSortingSettings();

        List<IProjectCardViewModel> Sort(List<IProjectCardViewModel> allProjects, SortingOptions sortingOptions);

        List<IProjectCardViewModel> SortOnFirstLoad(List<IProjectCardViewModel> allProjects, SortingOptions sortingOptions);

        string GenerateSortingText(SortingOptions option, string baseText);
    }
}
