using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Editor.Actions.HitlistView;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    /// <summary>
    /// This control implements the settings page content as it's presented to the user within the Studio settings dialog.
    /// </summary>
    public partial class UserInterfaceSettingsPageControl : UserControl
    {
        /// <summary>
        /// Starts non-null because SetColor, SetSynonymOrder and the handlers write here before
        /// Settings is assigned, for example from RestoreDefaults.
        /// </summary>
        private IUserInterfaceSettings _Settings = new Studio.Common.Settings.UserInterfaceSettings ();

        /// <summary>
        /// Constructor.
        /// </summary>
        public UserInterfaceSettingsPageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reset UI to correspond with the default user interface settings values.
        /// </summary>
        public void RestoreDefaults()
        {
            SetColor(MultiTermStudioConstants.EditorSettingsGeneralUserInterfaceTermBackgroundNoFilterMatchColor());            
            SetSynonymOrder(false);            
        }
    
        /// <summary>
        /// Gets and sets the user interface settings that will be associated with
        /// our controls.
        /// </summary>
        /// <remarks>Setting this property will update the UI to reflect the new settings.</remarks>
        public IUserInterfaceSettings Settings
        {
            get
            {
                return _Settings;
            }
            set
            {
                // update settings and UI controls
                SetColor(value.TermBackgroundColorNoFiltermatch);
                SetSynonymOrder(value.KeepSynonymOrder);

                // Assigned after the UI update, so writes from SetColor and SetSynonymOrder land
                // on the previous object; value already holds those values.
                _Settings = value;
            }
        }

        private void _colorButton_Click(object sender, EventArgs e)
        {
            // Opens on the stored colour; Cancel leaves settings and button unchanged.
            _colorDialog.Color = _Settings.TermBackgroundColorNoFiltermatch;
            if (DialogResult.OK == _colorDialog.ShowDialog())
            {
                SetColor(_colorDialog.Color);
            }
        }

        private void SetSynonymOrder(bool val)
        {
            chkKeepSynonymOrder.Checked = val;
            // Written here too because CheckedChanged does not fire when the box already has val.
            _Settings.KeepSynonymOrder = chkKeepSynonymOrder.Checked;
        }

        private void SetColor(System.Drawing.Color color)
        {
            _colorDialog.Color = color;
            _colorButton.BackColor = color;
            // Only named colours get a label; a colour built from ARGB values shows no text.
            _colorButton.Text      = (color.IsNamedColor) ? color.Name : "";
            // Inverted RGB, always opaque; a background of (255, 200, 0) gives text (0, 55, 255).
            _colorButton.ForeColor = System.Drawing.Color.FromArgb(255 - color.R, 255 - color.G, 255 - color.B);
            _Settings.TermBackgroundColorNoFiltermatch = color;
        }

        private void chkKeepSynonymOrder_CheckedChanged(object sender, EventArgs e)
        {
            _Settings.KeepSynonymOrder = chkKeepSynonymOrder.Checked;
        }

        private void _BtnChangeHitListViewSettings_Click(object sender, EventArgs e)
        {
            SetupHitlistAction action = new SetupHitlistAction();
            action.Execute();
        }
           
    }
}
