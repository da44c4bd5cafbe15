/*
 * Binds a numeric box and a checkbox to MaximumHits and MatchIndexes of an ISearchSettings object;
 * the Settings setter fills the controls, and the change handlers write each edit back into the
 * object _Settings holds.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Settings;

namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    public partial class SearchSettingsPageControl : UserControl
    {
        private ISearchSettings _Settings = new SearchSettings();
        public SearchSettingsPageControl()
        {
            InitializeComponent();
        }

        public void RestoreDefaults()
        {
            // 25 lies inside the designer's range of 1 to 999, so this assignment cannot throw.
            _numMaximumHits.Value = 25;
            _chkMatchIndexes.Checked = true;
        }
        public ISearchSettings Settings
        {
            get
            {
                return _Settings;
            }
            set
            {
                // A MaximumHits outside 1 to 999 makes NumericUpDown.Value throw; handlers raised
                // before the swap below update the previous object.
                this._numMaximumHits.Value = value.MaximumHits;
                this._chkMatchIndexes.Checked = value.MatchIndexes;
                this._Settings = value;
            }
        }

        private void _numMaximumHits_ValueChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 rounds the decimal to the nearest integer, so 25 becomes 25.
            _Settings.MaximumHits = System.Convert.ToInt32(_numMaximumHits.Value);
        }

        private void _chkMatchIndexes_CheckedChanged(object sender, EventArgs e)
        {
            _Settings.MatchIndexes = _chkMatchIndexes.Checked;
        }
    }
}
