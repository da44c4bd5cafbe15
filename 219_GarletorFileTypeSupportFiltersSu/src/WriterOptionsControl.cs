/*
 * Edits two writer options that SubtitlesWriterSettings holds as strings: UTF-8 byte order mark
 * handling and the language change mode. Each radio button's Tag holds the string value it stands
 * for. UpdateUi selects the button whose Tag equals the stored value, and each CheckedChanged
 * handler writes its own button's Tag back into the settings object. The two groups sit in
 * separate group boxes, so the choice in one group does not affect the other.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Subtitles.WinUI
{
    public partial class WriterOptionsControl : UserControl, IFileTypeSettingsAware<SubtitlesWriterSettings>
    {
        private SubtitlesWriterSettings _settings;

        public WriterOptionsControl()
        {
            InitializeComponent();
            // The designer gives a Tag only to the three BOM buttons, so the language buttons get
            // theirs here. These strings are exactly what is stored in the settings and matched
            // against them.
            radioButtonPreserve.Tag = "Preserve";
            radioButtonAddIfMissing.Tag = "AddIfMissing";
            radioButtonRemoveIfPresent.Tag = "RemoveIfPresent";
            radioButtonChangeSourceToTarget.Tag = "ChangeSourceToTarget";
            radioButtonChangeAllToTarget.Tag = "ChangeAllToTarget";
            radioButtonDoNotChange.Tag = "DoNotChange";
        }

        public SubtitlesWriterSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                UpdateUi();
            }
        }

        public void UpdateUi()
        {
            ShowBomSettingsValue();
            ShowLanguageSettingValue();
        }

        private void ShowLanguageSettingValue()
        {
            // The cast to string makes == compare text rather than object references. A
            // LangSetting that matches no Tag leaves every button as it was.
            if (_settings.LangSetting == (string) radioButtonChangeSourceToTarget.Tag)
            {
                radioButtonChangeSourceToTarget.Checked = true;
            }
            if (_settings.LangSetting == (string) radioButtonChangeAllToTarget.Tag)
            {
                radioButtonChangeAllToTarget.Checked = true;
            }
            if (_settings.LangSetting == (string) radioButtonDoNotChange.Tag)
            {
                radioButtonDoNotChange.Checked = true;
            }
        }

        private void ShowBomSettingsValue()
        {
            // This matches WriteUtf8Bom the same way as the language group. For example, a stored
            // "AddIfMissing" checks radioButtonAddIfMissing.
            if (_settings.WriteUtf8Bom == (string) radioButtonPreserve.Tag)
            {
                radioButtonPreserve.Checked = true;
            }
            if (_settings.WriteUtf8Bom == (string) radioButtonAddIfMissing.Tag)
            {
                radioButtonAddIfMissing.Checked = true;
            }
            if (_settings.WriteUtf8Bom == (string) radioButtonRemoveIfPresent.Tag)
            {
                radioButtonRemoveIfPresent.Checked = true;
            }
        }

        private void radioButtonPreserve_CheckedChanged(object sender, EventArgs e)
        {
            // This writes directly into the shared settings object, so the change needs no save
            // step in this control.
            _settings.WriteUtf8Bom = (string) radioButtonPreserve.Tag;
        }

        private void radioButtonAddIfMissing_CheckedChanged(object sender, EventArgs e)
        {
            _settings.WriteUtf8Bom = (string) radioButtonAddIfMissing.Tag;
        }

        private void radioButtonRemoveIfPresent_CheckedChanged(object sender, EventArgs e)
        {
            _settings.WriteUtf8Bom = (string) radioButtonRemoveIfPresent.Tag;
        }

        private void radioButtonChangeSourceToTarget_CheckedChanged(object sender, EventArgs e)
        {
            _settings.LangSetting = (string) radioButtonChangeSourceToTarget.Tag;
        }

        private void radioButtonChangeAllToTarget_CheckedChanged(object sender, EventArgs e)
        {
            _settings.LangSetting = (string) radioButtonChangeAllToTarget.Tag;
        }

        private void radioButtonDoNotChange_CheckedChanged(object sender, EventArgs e)
        {
            _settings.LangSetting = (string) radioButtonDoNotChange.Tag;
        }
    }
}
