/*
 * Offers a ribbon toggle that asks the user to confirm, then flips the stored manager-view
 * setting, reports the new value to telemetry and restarts the studio. The icon, label, colour and
 * tooltip are set only once, in the constructor, from the setting's current value. After a toggle,
 * it is the restart that brings up the opposite label.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.Platform.Interfaces.UI;
using Garletor.Desktop.Platform.Implementation.Dialogs;
using Garletor.Desktop.Platform.Services;
using System;
using System.Drawing;
using System.Text;

namespace MideLix.ProjectManagement.UI.Actions
{
    [Action(Id = nameof(EnableManagerViewAction),
           Name = "EnableManagerViewAction_Name",
           Category = "Category_Window",
           TargetCommandBarSiteType = default(PluginTargetCommandBarSiteType))]
    [RibbonRightSideTabItemsToolbarLocation(InsertBefore = nameof(ManagerViewMarginPlaceholderAction))]
    public class EnableManagerViewAction : AbstractAction
    {
        /// <summary>
        /// Telemetry event name and the property key under which the toggled setting is recorded as
        /// "True" or "False".
        /// </summary>
        private const string EventName = "WonderlandUI Enabled";
        private const string PropertyName = "New View state";

        private readonly IStudio _studio;
        private readonly IDisplayService _displayService;
        private readonly IUserSettingsService _userSettingsService;
        private readonly ITelemetryService _telemetryService;

        public EnableManagerViewAction(IStudio studio,
                                      IDisplayService displayService,
                                      IUserSettingsService userSettingsService,
                                      ITelemetryService telemetryService)
        {
            this._studio = studio;
            this._displayService = displayService;
            this._userSettingsService = userSettingsService;
            this._telemetryService = telemetryService;
            FontColor = Color.White;
            // Must run after the fields are assigned because it reads the user setting. It also
            // replaces the white font colour set just above with gray in both branches.
            SetActionStatus();
        }

        public override void Execute()
        {
            // Yes/No confirmation with an empty title and no "don't ask again" option, so the
            // question appears on every click.
            var data = new QuestionDialogData
            {
                DialogTitle = string.Empty,
                Question = StringResources.EnableManagerView_Question,
                Buttons = Buttons.YesNo,
                ShouldShowDontAskAgainCheck = false
            };
            _displayService.ShowDialog<IWindow<QuestionDialogData>, QuestionDialogData>(data);
            // The answer is read back from the same data object that was passed to the dialog.
            Buttons clickedButton = data.ClickedButton;

            if (clickedButton == Buttons.Yes)
            {
                // Any answer other than Yes leaves the setting, telemetry and session untouched.
                _userSettingsService.IsManagerViewEnabled = !_userSettingsService.IsManagerViewEnabled;
                var tracking = new TrackingEvent(EventName);
                // Logs the value after the toggle, not the previous one.
                tracking.Properties.Add(PropertyName, _userSettingsService.IsManagerViewEnabled.ToString());
                _telemetryService.TrackEvent(tracking);
                // Flushed before Restart so the queued event is sent ahead of the restart.
                _telemetryService.FlushData();
                _studio.Restart();
            }
        }

        /// <summary>
        /// Enabled shows the "disable" wording with a single tooltip string. Disabled shows the
        /// "enable" wording with a two-part tooltip.
        /// </summary>
        private void SetActionStatus()
        {
            if (_userSettingsService.IsManagerViewEnabled)
            {
                Icon = PluginResources.ToggleON;
                Text = StringResources.DisableManagerViewAction_Name;
                FontColor = ColorTranslator.FromHtml("#4F4F4F");
                ToolTipText = StringResources.DisableManagerViewAction_Tooltip;
            }
            else
            {
                Icon = PluginResources.ToggleOFF;
                Text = StringResources.EnableManagerViewAction_Name;
                FontColor = ColorTranslator.FromHtml("#4F4F4F");
                ToolTipText = GetDescription();
            }
        }

        /// <summary>
        /// Joins the two description resources with AppendLine, so each ends with a line break,
        /// including a trailing one.
        /// </summary>
        private string GetDescription()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(StringResources.EnableManagerViewAction_Description1);
            builder.AppendLine(StringResources.EnableManagerViewAction_Description2);
            return builder.ToString();
        }
    }
}
