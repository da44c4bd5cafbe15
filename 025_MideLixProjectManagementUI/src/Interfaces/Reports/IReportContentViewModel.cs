/*
 * Shows the selected report's content and prints it.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Reports
{
    public interface IReportContentViewModel
    {
        IReport SelectedReport { get; set; }

        void Print();
    }
}
