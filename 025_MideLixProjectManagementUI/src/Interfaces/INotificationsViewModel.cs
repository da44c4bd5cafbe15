namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// The notifications of the project shown in the details' notifications expander.
    /// </summary>
    public interface INotificationsViewModel
    {
    }
}
