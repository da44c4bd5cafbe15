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
        public ExpandersViewModel(IAnalysisStatisticsViewModel analysisStatisticsViewModel, IConfirmationStatisticsViewModel confirmationStatisticsViewModel)
        {
            AnalysisStatisticsViewModel = analysisStatisticsViewModel;
            ConfirmationStatisticsViewModel = confirmationStatisticsViewModel;
        }

        public IAnalysisStatisticsViewModel AnalysisStatisticsViewModel { get; }

        public IConfirmationStatisticsViewModel ConfirmationStatisticsViewModel { get; }

        public void Dispose()
        {
            AnalysisStatisticsViewModel.Dispose();
            ConfirmationStatisticsViewModel.Dispose();
        }
    }
}
