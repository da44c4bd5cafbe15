/*
 * Panel that edits the segment-update options of a GeneratorSettings object. The constructor fills
 * both status dropdowns with the same seven confirmation levels, then calls UpdateUI to copy the
 * settings into the controls. Each event handler writes its change straight into _settings and
 * toggles which controls are enabled. The no-tracked checkbox is usable only in update-all mode,
 * and each status dropdown is enabled by its own checkbox. UpdateSettings copies the state of
 * every control back in one pass, including both dropdown selections.
 */
using System;
using System.Windows.Forms;
using Garletor.Utilities.BatchSearchReplace;

namespace Garletor.Utilities.SDLXLIFFConvertor.WinUI
{
    public partial class UpdateSegmentUI : UserControl, ISettingsUIComponent
    {
        /// <summary>
        /// Settings object held by reference; handlers change it directly, so edits land there
        /// before UpdateSettings is ever called.
        /// </summary>
        private GeneratorSettings _settings;
        public UpdateSegmentUI(GeneratorSettings settings) : base()
        {
            this.InitializeComponent();
            this._settings = settings;

            // Both lists get the same levels in the same order; UpdateUI selects an entry by its
            // ToString text, so these items are the only texts it can match.
            cbl_SegmentStatusAll.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.ApprovedSignOff));
            cbl_SegmentStatusAll.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.ApprovedTranslation));
            cbl_SegmentStatusAll.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.Draft));
            cbl_SegmentStatusAll.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.RejectedSignOff));
            cbl_SegmentStatusAll.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.RejectedTranslation));
            cbl_SegmentStatusAll.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.Translated));
            cbl_SegmentStatusAll.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.Unspecified));


            cbl_SegmentStatusTrackedChanges.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.ApprovedSignOff));
            cbl_SegmentStatusTrackedChanges.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.ApprovedTranslation));
            cbl_SegmentStatusTrackedChanges.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.Draft));
            cbl_SegmentStatusTrackedChanges.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.RejectedSignOff));
            cbl_SegmentStatusTrackedChanges.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.RejectedTranslation));
            cbl_SegmentStatusTrackedChanges.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.Translated));
            cbl_SegmentStatusTrackedChanges.Items.Add(new SegmentStatus(global::Garletor.Core.Globalization.ConfirmationLevel.Unspecified));

            // Runs last so the items exist before UpdateUI selects among them.
            UpdateUI(settings);
        }
        /// <summary>
        /// _settings is reassigned first so that handlers fired by the assignments below write into
        /// the new object. Changing Checked or Text raises the matching handler, which stores the
        /// same value again and adjusts the enabled states.
        /// </summary>
        public void UpdateUI(GeneratorSettings settings)
        {
            this._settings = settings;

            cbl_SegmentStatusAll.Text = new SegmentStatus(_settings.NewSegmentStatusAll).ToString();
            cbl_SegmentStatusTrackedChanges.Text = new SegmentStatus(_settings.NewSegmentStatusTrackedChanges).ToString();

            cb_UpdateSegmentStatusNoTracked.Checked = _settings.UpdateSegmentStatusNoTracked;
            cb_UpdateSegmentStatusTracked.Checked = _settings.UpdateSegmentStatusTracked;

            // A mode other than these two leaves the radio buttons as they were.
            switch (_settings.ImportUpdateSegmentMode)
            {
                case GeneratorSettings.UpdateSegmentMode.ImportUpdateAllSegments:
                    this.rb_UpdateAllSegments.Checked = true;
                    break;
                case GeneratorSettings.UpdateSegmentMode.ImportUpdateTrackedSegments:
                    this.rb_UpdateSegmentsTracked.Checked = true;
                    break;
            }
        }
        /// <summary>
        /// Adopts the passed object, then overwrites its fields from the controls; the two dropdown
        /// reads need each list to have a selected item.
        /// </summary>
        public void UpdateSettings(GeneratorSettings settings)
        {
            this._settings = settings;
            _settings.UpdateSegmentStatusNoTracked = cb_UpdateSegmentStatusNoTracked.Checked;
            _settings.UpdateSegmentStatusTracked = cb_UpdateSegmentStatusTracked.Checked;

            // The two radio buttons form one group, so anything other than update-all maps to
            // tracked-only.
            if (rb_UpdateAllSegments.Checked)
            {
                _settings.ImportUpdateSegmentMode = GeneratorSettings.UpdateSegmentMode.ImportUpdateAllSegments;
            }
            else
            {
                _settings.ImportUpdateSegmentMode = GeneratorSettings.UpdateSegmentMode.ImportUpdateTrackedSegments;
            }
            _settings.NewSegmentStatusTrackedChanges = ((SegmentStatus)cbl_SegmentStatusTrackedChanges.SelectedItem).Status;
            _settings.NewSegmentStatusAll = ((SegmentStatus)cbl_SegmentStatusAll.SelectedItem).Status;            
        }

        /// <summary>
        /// Stores the choice, and the all-segments status list is enabled only while the box is
        /// ticked.
        /// </summary>
        private void cb_UpdateSegmentStatusNoTracked_CheckedChanged(object sender, EventArgs e)
        {
            _settings.UpdateSegmentStatusNoTracked = ((CheckBox)sender).Checked;
            if (((CheckBox)sender).Checked)
            {
                cbl_SegmentStatusAll.Enabled = true;
            }
            else
            {
                cbl_SegmentStatusAll.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern for the tracked-changes checkbox and its status list.
        /// </summary>
        private void cb_UpdateSegmentStatusTracked_CheckedChanged(object sender, EventArgs e)
        {
            _settings.UpdateSegmentStatusTracked = ((CheckBox)sender).Checked;
            if (((CheckBox)sender).Checked)
            {
                cbl_SegmentStatusTrackedChanges.Enabled = true;
            }
            else
            {
                cbl_SegmentStatusTrackedChanges.Enabled = false;
            }
        }

        /// <summary>
        /// Wired to cbl_SegmentStatusAll; it reads that control directly rather than sender.
        /// </summary>
        private void cbl_SegmentStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            _settings.NewSegmentStatusAll = ((SegmentStatus)cbl_SegmentStatusAll.SelectedItem).Status;
        }

        /// <summary>
        /// Update-all mode re-enables the no-tracked checkbox, but its list only if that box is
        /// already ticked.
        /// </summary>
        private void rb_UpdateAllSegments_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ImportUpdateSegmentMode = GeneratorSettings.UpdateSegmentMode.ImportUpdateAllSegments;
            cb_UpdateSegmentStatusNoTracked.Enabled = true;
            if (cb_UpdateSegmentStatusNoTracked.Checked)
            {
                cbl_SegmentStatusAll.Enabled = true;                
            }
        }

        /// <summary>
        /// Tracked-only mode disables the no-tracked checkbox and its list, but leaves their values
        /// in _settings unchanged.
        /// </summary>
        private void rb_UpdateSegmentsTracked_CheckedChanged(object sender, EventArgs e)
        {            
            _settings.ImportUpdateSegmentMode = GeneratorSettings.UpdateSegmentMode.ImportUpdateTrackedSegments;
            cb_UpdateSegmentStatusNoTracked.Enabled = false;
            cbl_SegmentStatusAll.Enabled = false;
        }

        /// <summary>
        /// Keeps NewSegmentStatusTrackedChanges in step with the list as soon as a level is picked.
        /// </summary>
        private void cbl_SegmentStatusTrackedChanges_SelectedIndexChanged(object sender, EventArgs e)
        {
            _settings.NewSegmentStatusTrackedChanges = ((SegmentStatus)cbl_SegmentStatusTrackedChanges.SelectedItem).Status;
        }
    }
}
