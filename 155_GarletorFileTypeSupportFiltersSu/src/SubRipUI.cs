/*
 * Panel that edits a SubRipUserSettings object in place: the checkbox and numeric box write into
 * the held settings as the user changes them, and UpdateUI copies the settings back into the
 * controls whenever settings are assigned. Unchecking line-break processing disables the line
 * length box and its labels.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.SubRip.WinUI
{
    public partial class SubRipUI : UserControl, IFileTypeSettingsAware<SubRipUserSettings>
    {
        SubRipUserSettings _userSettings = null;

        /// <summary>
        /// Leaves _userSettings null, so Settings must be assigned before UpdateUI runs or a
        /// control changes.
        /// </summary>
        public SubRipUI()
        {
            InitializeComponent();
        }

        public SubRipUI(SubRipUserSettings userSettings)
            : this()
        {
            this._userSettings = userSettings;
            UpdateUI();
        }

        public void UpdateUI()
        {
            // This raises CheckedChanged only when the value differs, which also refreshes the
            // enabled state of the length controls.
            ProcessLineBreaks.Checked = _userSettings.ProcessLineBreaks;
            // NumericUpDown throws if the stored length lies outside its range, set to at most
            // 1000 in the designer.
            LineLength.Value = _userSettings.LineLength;
        }

        private void ProcessLineBreaks_CheckedChanged(object sender, EventArgs e)
        {
            _userSettings.ProcessLineBreaks = ProcessLineBreaks.Checked;

            if(ProcessLineBreaks.Checked == true)
            {
                label1.Enabled = true;
                label2.Enabled = true;
                LineLength.Enabled = true;
            }
            else
            {
                label1.Enabled = false;
                label2.Enabled = false;
                LineLength.Enabled = false;
            }
        }
        private void LineLenght_ValueChanged(object sender, EventArgs e)
        {
            _userSettings.LineLength = Convert.ToInt32(LineLength.Value);
        }
            
        #region IFileTypeSettingsAware<SubRipUserSettings> Members

        /// <summary>
        /// The setter redisplays the new object at once.
        /// </summary>
        public SubRipUserSettings Settings
        {
            get { return _userSettings; }
            set
            {
                _userSettings = value;
                UpdateUI();
            }
        }

        #endregion
    }
}
