/*
 * Edits the update-check preferences held by the global update service. The constructor loads the
 * service's two flags into three radio options, and OnActivate enables the control only when
 * update checking is available. ResetToDefaults restores automatic checking, and Save writes the
 * two flags back.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Settings;


namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
    /// <summary>
    /// Represents a UpdateSettings page.
    /// </summary>
    public class UpdateSettingsPage : AbstractSettingsPage
    {
        #region Member Variables

        private UpdateSettingsPageControl _control;

        #endregion

        public UpdateSettingsPage()
        {
            // Manual is derived rather than stored: it is checked only when neither flag is set.
            // Because the three buttons share one panel, checking one clears the others.
            _control = new UpdateSettingsPageControl
                {
                    ManuallyCheckForUpdatesOptionChecked = !GlobalServices.UpdateService.AutomaticCheckForUpdateUserSettingEnabled &&
                                            !GlobalServices.UpdateService.AutomaticallyDownloadUpdateOptionChecked,
                    AutomaticallyCheckForUpdatesChecked = GlobalServices.UpdateService.AutomaticCheckForUpdateUserSettingEnabled,
                    AutomaticallyDownloadUpdateOptionChecked = GlobalServices.UpdateService.AutomaticallyDownloadUpdateOptionChecked
                };
        }


        #region AbstractSettingsPage Members

        public override System.Object GetControl()
        {
            return _control;
        }

        public override void OnActivate()
        {
            base.OnActivate();
            _control.Enabled = GlobalServices.UpdateService.CheckForUpdateEnabled;
        }

        public override bool HasDefaultSettings
        {
            get { return true; }
        }

        public override void ResetToDefaults()
        {
            // Defaults select automatic checking with no automatic download; nothing is written to
            // the service until Save.
            _control.AutomaticallyCheckForUpdatesChecked = true;
            _control.AutomaticallyDownloadUpdateOptionChecked = false;
            _control.ManuallyCheckForUpdatesOptionChecked = false;
        }

        public override void Save()
        {
            // Selecting the manual option saves both flags as false.
            GlobalServices.UpdateService.AutomaticCheckForUpdateUserSettingEnabled = _control.AutomaticallyCheckForUpdatesChecked;
            GlobalServices.UpdateService.AutomaticallyDownloadUpdateOptionChecked = _control.AutomaticallyDownloadUpdateOptionChecked;
        }

        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
                // Clearing the field makes a second Dispose call do nothing.
                _control = null;
            }
        }
        #endregion
    }
}
