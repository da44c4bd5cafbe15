using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View
{
    /// <summary>
    /// A project's details in the manager view's tab: its source and target files, searched through the view model, and
    /// its reports (picked by language, shown, printed and deleted through the reports view model).
    /// </summary>
    public partial class ProjectDetailView : UserControl
    {
        public ProjectDetailView()
        {
            InitializeComponent();
            ReportsTab.Header = StringResources.ProjectDetailView_Reports;
            PrintReportButton.Content = StringResources.ProjectDetailView_PrintReport;
            DeleteReportButton.Content = StringResources.ReportsViewModel_DeleteReport;
        }
    }
}
