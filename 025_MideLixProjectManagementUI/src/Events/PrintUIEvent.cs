namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// Asks the report's view to print the report it shows.
    /// </summary>
    public class PrintUIEvent
    {
    }
}
