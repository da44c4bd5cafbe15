using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    /// <summary>
    /// This control implements the settings page content as it's presented to the user within the Studio settings dialog.
    /// </summary>
    public partial class StartupSettingsPageControl : UserControl
    {
        /// <summary>
        /// Starts non-null because the radio-button handlers write here before the Settings
        /// property is assigned, for example from RestoreDefaults.
        /// </summary>
        private IStartupSettings _Settings = new Studio.Common.Settings.StartupSettings();

        /// <summary>
        /// Constructor.
        /// </summary>
        public StartupSettingsPageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reset UI to correspond with the default <see cref="StartupSettings">settings values</see>.
        /// </summary>
        public void RestoreDefaults()
        {
            // Checking the button fires its handler, which stores No in _Settings; no event fires
            // if it is already checked.
            rbNoRestore.Checked = true;
        }
    
        /// <summary>
        /// Gets and sets the <see cref="StartupSettings">startup settings</see> that will be associated with
        /// our controls.
        /// </summary>
        /// <remarks>Setting this property will update the UI to reflect the new settings.</remarks>
        public IStartupSettings Settings
        {
            get
            {
                return _Settings;
            }
            // A null value throws on the first comparison; a value matching none of the three
            // leaves the buttons unchanged.
            set
            {
                // update settings and UI controls
                if (value.RestoreSessionSetting == Common.Settings.RestoreSessionSetting.No)
                {
                    rbNoRestore.Checked = true;
                }
                else if (value.RestoreSessionSetting == Common.Settings.RestoreSessionSetting.Prompt)
                {
                    rbPrompt.Checked = true;
                }
                else if (value.RestoreSessionSetting == Common.Settings.RestoreSessionSetting.Yes)
                {
                    rbRestoreAutomatically.Checked = true;
                }
                // Assigned last, so handler writes caused by the checks above go to the previous
                // object; value already holds its own setting.
                _Settings = value;
            }
        }

        private void rbRestoreAutomatically_CheckedChanged(object sender, EventArgs e)
        {
            _Settings.RestoreSessionSetting = Common.Settings.RestoreSessionSetting.Yes;
        }

        private void rbPrompt_CheckedChanged(object sender, EventArgs e)
        {
            _Settings.RestoreSessionSetting = Common.Settings.RestoreSessionSetting.Prompt;
        }

        private void rbNoRestore_CheckedChanged(object sender, EventArgs e)
        {
            _Settings.RestoreSessionSetting = Common.Settings.RestoreSessionSetting.No;
        }
    }
}
