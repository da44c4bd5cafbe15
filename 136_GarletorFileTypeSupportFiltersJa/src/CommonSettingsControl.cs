/*
 * Binds a CommonSettings object to check boxes and radio buttons for line continuation handling,
 * escaped character conversion and UTF-8 byte order mark writing. Assigning Settings stores the
 * object and calls UpdateUI to show its values, and each control's change handler then writes back
 * into that same object. The three BOM radio buttons carry their WriteUtf8BomType value in Tag,
 * which the handlers read back.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.JavaResource.WinUI
{
    public partial class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        #region Private Members

        private CommonSettings generalSettings;

        #endregion

        #region Constructors

        public CommonSettingsControl()
        {
            // InitializeComponent sets each BOM button's Tag to a string, so the enum values below
            // must replace them afterwards; the handlers unbox Tag as WriteUtf8BomType, and a
            // string there would throw InvalidCastException.
            InitializeComponent();

            // using the Tag property to store the WriteUtf8BomType value to simplify the code
            radioButtonPreserve.Tag = WriteUtf8BomType.Preserve;
            radioButtonAddIfMissing.Tag = WriteUtf8BomType.AddIfMissing;
            radioButtonRemoveIfPresent.Tag = WriteUtf8BomType.RemoveIfPresent;
        }

        #endregion

        public void UpdateUI()
        {
            cb_PreserveLineCont.Checked = generalSettings.PreserveLineContinuation;
            rb_ConvertToTag.Checked = generalSettings.IsConvertToTag;
            rb_ConvertToSoftLineBreak.Checked = generalSettings.IsConvertToSoftLineBreak;
            // Set here as well, because CheckedChanged does not fire when cb_PreserveLineCont
            // already holds this value, and the panel would otherwise keep its old enabled state.
            conversionOptionsPanel.Enabled = generalSettings.PreserveLineContinuation;

            cb_Escaped.Checked = generalSettings.ConvertEscapedCharsToTag;

            cb_Unicode.Checked = generalSettings.ConvertEscapedUnicode;
            // Setting a button's Checked fires its handler, which writes its Tag back into
            // WriteUtf8Bom; for any other value the default case checks Preserve, so if that
            // button was not already checked the stored value becomes Preserve.
            switch (generalSettings.WriteUtf8Bom)
            {
                case WriteUtf8BomType.Preserve:
                    radioButtonPreserve.Checked = true;
                    break;
                case WriteUtf8BomType.AddIfMissing:
                    radioButtonAddIfMissing.Checked = true;
                    break;
                case WriteUtf8BomType.RemoveIfPresent:
                    radioButtonRemoveIfPresent.Checked = true;
                    break;
                default:
                    radioButtonPreserve.Checked = true;
                    break;
            }
        }

        #region Private Methods

        private void cb_Escaped_CheckedChanged(object sender, EventArgs e)
        {
            generalSettings.ConvertEscapedCharsToTag = cb_Escaped.Checked;
        }

        private void cb_Unicode_CheckedChanged(object sender, EventArgs e)
        {
            generalSettings.ConvertEscapedUnicode = cb_Unicode.Checked;
        }

        private void cb_PreserveLineCont_CheckedChanged(object sender, EventArgs e)
        {
            generalSettings.PreserveLineContinuation = cb_PreserveLineCont.Checked;

            // The conversion choices can be picked only while continuations are preserved;
            // disabling the panel leaves IsConvertToTag and IsConvertToSoftLineBreak as they are.
            conversionOptionsPanel.Enabled = cb_PreserveLineCont.Checked;
        }

        private void rb_ConvertToTag_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked when the other one is
            // chosen, so only the newly checked button writes its flag.
            if (rb_ConvertToTag.Checked)
            {
                generalSettings.IsConvertToTag = true;
            }
        }

        private void rb_ConvertToSoftLineBreak_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_ConvertToSoftLineBreak.Checked)
            {
                generalSettings.IsConvertToSoftLineBreak = true;
            }
        }

        private void radioButtonPreserve_CheckedChanged(object sender, EventArgs e)
        {
            generalSettings.WriteUtf8Bom = (WriteUtf8BomType)radioButtonPreserve.Tag;
        }

        private void radioButtonAddIfMissing_CheckedChanged(object sender, EventArgs e)
        {
            generalSettings.WriteUtf8Bom = (WriteUtf8BomType)radioButtonAddIfMissing.Tag;
        }

        private void radioButtonRemoveIfPresent_CheckedChanged(object sender, EventArgs e)
        {
            generalSettings.WriteUtf8Bom = (WriteUtf8BomType)radioButtonRemoveIfPresent.Tag;
        }

        #endregion

        #region Public Properties

        public CommonSettings Settings
        {
            get
            {
                return generalSettings;
            }

            set
            {
                generalSettings = value;

                UpdateUI();
            }
        }

        #endregion
    }
}
