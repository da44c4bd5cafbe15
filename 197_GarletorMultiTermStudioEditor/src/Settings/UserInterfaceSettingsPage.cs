using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Settings;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    /// <summary>
    /// This class implements the System Settings Page [User Interface].
    /// </summary>
    class UserInterfaceSettingsPage : AbstractSettingsPage, ISettingsPageSiteAware
    {
        /// <summary>
        /// Created on the first GetControl call and reset to null by Dispose.
        /// </summary>
        private UserInterfaceSettingsPageControl _Control;

        /// <summary>
        /// Loads the user interface settings.
        /// </summary>
        private void LoadSettings()
        {
            // The host must have assigned Site before this runs.
            ISettingsService settingsSvc = Site.ServiceContext.GetService<ISettingsService>();
            _Control.Settings = settingsSvc.GetUserInterfaceSettings();
        }

        /// <summary>
        /// Gets the control associated with this settings page. 
        /// </summary>
        /// <returns>The control for this settings page.</returns>
        public override object GetControl()
        {
            // Settings are loaded only when the control is first created, so later calls keep
            // edits not yet saved.
            if (_Control == null)
            {
                _Control = new UserInterfaceSettingsPageControl();
                LoadSettings();
            }
            return _Control;
        }

        /// <summary>
        /// Resets any settings held by the control to their default values.
        /// This does not commit the change (see <see cref="Save()">Save()</see> for 
        /// that).
        /// </summary>
        public override void ResetToDefaults()
        {
            // Requires GetControl to have run; _Control is null before that and after Dispose.
            _Control.RestoreDefaults();
        }

        /// <summary>
        /// Saves all pending changes to setting held by the control.
        /// </summary>
        public override void Save()
        {
            ISettingsService settingsSvc = Site.ServiceContext.GetService<ISettingsService>();
            // Hands back the same object the control has been editing.
            settingsSvc.SetUserInterfaceSettings(_Control.Settings);
        }

        /// <summary>
        /// Releases managed resources.
        /// </summary>
        public override void Dispose()
        {
            // A second call finds _Control null and does nothing.
            if (_Control != null)
            {
                _Control.Dispose();
                _Control = null;
            }
        }

        /// <summary>
        /// Provides access to the <see cref="ISettingsPageSite"> settings page site</see> that hosts
        /// this setting page.
        /// </summary>
        public ISettingsPageSite Site
        {
            get;
            set;
        }
    }
}
