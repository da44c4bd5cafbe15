namespace Garletor.Desktop.Platform.CommandService.Notification
{
    /// <summary>
    /// The notifications a view shows for everything it lists (not those of one item); views bind it.
    /// </summary>
    public interface IGeneralNotificationsViewModel
    {
    }
}
