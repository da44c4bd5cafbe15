/*
 * Holds the report selected for the report buttons.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Reports
{
    public interface IReportButtonsViewModel
    {
        IReport SelectedReport { get; set; }
    }
}
