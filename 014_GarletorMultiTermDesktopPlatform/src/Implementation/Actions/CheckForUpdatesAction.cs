/*
 * Window command that starts a manual update check and then asks for the notifications view to be
 * shown. Its Enabled state mirrors the update service's CheckForUpdateEnabled flag, read once in
 * the constructor and again each time the window raises WindowsSettingChanged.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    [Action(Id = "CheckForUpdatesAction",
            Name = "CheckForUpdatesAction",
            Description = "CheckForUpdatesAction_Description",
            Icon = "CheckForUpdatesAction_Icon",
            TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
            Category = "Category_Window")]
    class CheckForUpdatesAction : AbstractAction
    {
        public CheckForUpdatesAction()
        {
            this.UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            this.Enabled = GlobalServices.UpdateService.CheckForUpdateEnabled;
        }

        protected override void OnInit(IStudioWindow window)
        {
            // The subscription is made here because the constructor has no window to attach to.
            window.WindowsSettingChanged += new System.EventHandler(this.Window_WindowsSettingChanged);
        }

        private void Window_WindowsSettingChanged(object sender, System.EventArgs e)
        {
            this.UpdateEnabled();
        }

        public override void Execute()
        {
            // The flag is checked again at run time: if updates were turned off after Enabled was
            // last set, the action only re-syncs Enabled and stops.
            if (!GlobalServices.UpdateService.CheckForUpdateEnabled)
            {
                this.UpdateEnabled();
                return;
            }

            // check for updates manually
            GlobalServices.UpdateService.CheckForUpdate(UpdateClientParameters.Check);

            // show notifications view if not already showing
            IEventAggregator _eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();
            // Publishing through the event aggregator lets whichever subscriber handles
            // ShowNotificationsViewEvent open the view.
            _eventAggregator.Publish(new ShowNotificationsViewEvent(true, true));
        }
    }
}
