/*
 * Binds one checkbox to the PreserveOnCopy flag of an IHistorySettings object: the Settings setter
 * copies the flag into the checkbox, and each CheckedChanged writes it back, so the getter returns
 * the object with the user's edits already in it.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Settings;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    public partial class HistorySettingsPageControl : UserControl
    {
        private IHistorySettings _Settings = new HistorySettings();
        public HistorySettingsPageControl()
        {
            InitializeComponent();
        }

        public void RestoreDefaults()
        {
            _chkPreserveOnCopy.Checked = false;
        }
        public IHistorySettings Settings
        {
            get
            {
                return _Settings;
            }
            set
            {
                // The checkbox is set before _Settings is swapped, so a CheckedChanged raised here
                // writes into the previous object.
                this._chkPreserveOnCopy.Checked = value.PreserveOnCopy;
                this._Settings = value;
            }
        }
        private void _chkPreserveOnCopy_CheckedChanged(object sender, EventArgs e)
        {
            _Settings.PreserveOnCopy = _chkPreserveOnCopy.Checked;
        }
    }
}
