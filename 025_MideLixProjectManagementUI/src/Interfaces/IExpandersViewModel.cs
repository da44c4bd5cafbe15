using System;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// The expanders beside the project details' files: the details, folders and statistics of the
    /// project and files selected.
    /// </summary>
    public interface IExpandersViewModel : IDisposable
    {
        IProjectDetailsExpanderViewModel ProjectDetailsExpanderViewModel { get; }

        IManagerFolderStructureViewModel ManagerFolderStructureViewModel { get; }

        IAnalysisStatisticsViewModel AnalysisStatisticsViewModel { get; }

        IConfirmationStatisticsViewModel ConfirmationStatisticsViewModel { get; }
    }
}
