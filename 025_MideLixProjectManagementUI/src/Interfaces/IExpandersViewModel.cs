using System;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// The expanders beside the project details' files: the statistics of the project and files selected.
    /// </summary>
    public interface IExpandersViewModel : IDisposable
    {
        IAnalysisStatisticsViewModel AnalysisStatisticsViewModel { get; }

        IConfirmationStatisticsViewModel ConfirmationStatisticsViewModel { get; }
    }
}
