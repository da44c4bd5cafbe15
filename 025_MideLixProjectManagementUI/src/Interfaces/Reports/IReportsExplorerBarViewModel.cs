using System;
using System.Collections.ObjectModel;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Reports
{
    /// <summary>
    /// The list of a project's reports the user picks one from.
    /// </summary>
    public interface IReportsExplorerBarViewModel
    {
        event EventHandler SelectedReportChanged;

        ObservableCollection<IReport> AllReports { get; }

        IReport SelectedReport { get; }

        void LoadComboBoxesAfterDelete();
    }
}
