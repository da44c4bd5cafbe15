using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Implements a simple setting inheritance formatter that applies bold font style to a RadioButton bound to a non-inherited setting.
    /// </summary>
    internal class RadioButtonGroupSettingInheritanceFormatter : ISettingInheritanceFormatter
    {
        private RadioButton[] _radioButtons;

        private System.Drawing.Font _normalFont;
        private System.Drawing.Font _lazyBoldFont;

        public RadioButtonGroupSettingInheritanceFormatter(RadioButton[] radioButtons)
        {
            _radioButtons = radioButtons;
            // radioButtons must be non-empty. The first button's font becomes the normal font for
            // the whole group.
            _normalFont = _radioButtons[0].Font;
        }

        private System.Drawing.Font BoldFont
        {
            get
            {
                if (_lazyBoldFont == null)
                {
                    // The bold font is derived from the group's normal font, not from a button's
                    // current font.
                    _lazyBoldFont = new System.Drawing.Font(_normalFont, System.Drawing.FontStyle.Bold);
                }
                return _lazyBoldFont;
            }
        }

        #region ISettingInheritanceFormatter Members

        /// <summary>
        /// Formats the given RadioButton control.
        /// Default implementation applies Bold font to non-inherited setting and normal font otherwise.
        /// </summary>
        /// <param name="control">The IBindableComponent to format.</param>
        /// <param name="propertyName"></param>
        /// <param name="settingsGroup"></param>
        /// <param name="settingId"></param>
        /// <param name="inherited">True if the setting value is inherited.</param>
        public void Format(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId, bool inherited)
        {
            // The control argument is ignored, and the group given to the constructor is formatted
            // instead.
            foreach (RadioButton rb in _radioButtons)
            {
                // When the setting is not inherited, only the checked button is bold and all
                // others go back to normal.
                if (!inherited && rb.Checked)
                {
                    rb.Font = BoldFont;
                }
                else
                {
                    rb.Font = _normalFont;
                }
            }
        }

        /// <summary>
        /// Gets formatting mode for this formatter.
        /// Returns OnSettingChanged.
        /// </summary>
        public SettingInheritanceFormatMode Mode
        {
            get
            {
                // Which button is bold follows the checked one, so the result depends on the value
                // as well as on inheritance.
                return SettingInheritanceFormatMode.OnSettingChanged;
            }
        }
        #endregion

    }
}
