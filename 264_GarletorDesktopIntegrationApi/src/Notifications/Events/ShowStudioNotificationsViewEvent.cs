namespace Garletor.Desktop.IntegrationApi.Notifications.Events
{
    /// <summary>
    ///     This event is used to display the studio notifications in the studio.
    /// </summary>
    public class ShowStudioNotificationsViewEvent
    {
        private readonly bool _showNotifications;
        private readonly bool _setFocus;

        /// <summary>
        ///     This event can be used to display the studio notifications in the studio.
        /// </summary>
        /// <param name="showNotifications"> Whether or not to show the notifications view </param>
        /// <param name="setFocus"> Whether or not to set the focus on studio notification view </param>

        public ShowStudioNotificationsViewEvent(bool showNotifications, bool setFocus)
        {
            // The two flags are independent. Focus can be requested together with showing the
            // view, and neither can change after construction.
            _showNotifications = showNotifications;
            _setFocus = setFocus;
        }

        public bool ShowNotifications => _showNotifications;

        public bool SetFocus => _setFocus;
    }
}
