namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The report's page (its HTML file) was written: the view loads it again.
    /// </summary>
    public class ReportHtmlContentChanged
    {
    }
}
