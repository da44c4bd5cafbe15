using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Reports
{
    /// <summary>
    /// A project's reports tab: the report picked in its explorer bar, shown and saved by its content and buttons.
    /// </summary>
    public interface IReportsViewModel
    {
        IReport SelectedReport { get; }
    }
}
