namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Events
{
    /// <summary>
    /// Asks the window to show (or hide) the notifications, and whether to give them the focus.
    /// </summary>
    public class ShowNotificationsViewEvent
    {
        public ShowNotificationsViewEvent(bool show, bool activate)
        {
            Show = show;
            Activate = activate;
        }

        public bool Show { get; }

        public bool Activate { get; }
    }
}
