/*
 * Groups the four view models behind a project's detail expanders (project details, folder
 * structure, analysis statistics and confirmation statistics) into one object and ties their
 * lifetimes together. All four arrive through the constructor, are exposed as read-only properties
 * and are disposed together.
 */
using Garletor.Desktop.Platform.MVVM;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    /// <summary>
    /// The project details' expanders, one set for every project's details: each follows the project and the files
    /// selected.
    /// </summary>
    public class ExpandersViewModel : ViewModelBase, IExpandersViewModel
    {
        /// <summary>
        /// Each child is supplied from outside, so a project's details get their own set only if
        /// the caller creates new children for it.
        /// </summary>
        public ExpandersViewModel(IProjectDetailsExpanderViewModel projectDetailsExpanderViewModel, IManagerFolderStructureViewModel managerFolderStructureViewModel,
            IAnalysisStatisticsViewModel analysisStatisticsViewModel, IConfirmationStatisticsViewModel confirmationStatisticsViewModel)
        {
            ProjectDetailsExpanderViewModel = projectDetailsExpanderViewModel;
            ManagerFolderStructureViewModel = managerFolderStructureViewModel;
            AnalysisStatisticsViewModel = analysisStatisticsViewModel;
            ConfirmationStatisticsViewModel = confirmationStatisticsViewModel;
        }

        public IProjectDetailsExpanderViewModel ProjectDetailsExpanderViewModel { get; }

        public IManagerFolderStructureViewModel ManagerFolderStructureViewModel { get; }

        public IAnalysisStatisticsViewModel AnalysisStatisticsViewModel { get; }

        public IConfirmationStatisticsViewModel ConfirmationStatisticsViewModel { get; }

        /// <summary>
        /// Disposes all four children in constructor order, so whoever builds this set hands their
        /// lifetime over to it.
        /// </summary>
        public void Dispose()
        {
            ProjectDetailsExpanderViewModel.Dispose();
            ManagerFolderStructureViewModel.Dispose();
            AnalysisStatisticsViewModel.Dispose();
            ConfirmationStatisticsViewModel.Dispose();
        }
    }
}
