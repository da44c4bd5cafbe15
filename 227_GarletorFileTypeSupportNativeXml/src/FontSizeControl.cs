/*
 * Lets the user choose whether to set a font size and which one: a checkbox enables an editable
 * size box, whose text is written and parsed in the current UI culture so a stored size reads back
 * unchanged. Picking or typing in the box raises OnFontChange, since both its SelectedIndexChanged
 * and TextUpdate events go to one handler; toggling the checkbox only enables or disables the box.
 */
using System;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Native.Xml
{
    public partial class FontSizeControl : UserControl
    {
        public delegate void FontChange();

        public event Garletor.FileTypeSupport.Native.Xml.FontSizeControl.FontChange OnFontChange;

        public FontSizeControl()
        {        
            InitializeComponent();
             // CheckedChanged does not fire for the checkbox's initial state, so the size box's
             // enabled state is synced with it once here.
             this.EnableFontSizeChooser(specifySizeBox.Checked);
        }

        public void SetFontSizeProperty(FontSize item)
        {
            fontSizeBox.Text = item.Value.ToString(System.Globalization.CultureInfo.CurrentUICulture);
            // Loading a size always ticks the checkbox and enables the box, whatever their state
            // was before.
            specifySizeBox.Checked = true;
            fontSizeBox.Enabled = true;        
        }

        /// <summary>
        /// Gets or Sets if the font size should be set
        /// </summary>
        public bool SpecifyFontSize
        {
            get
            {
                return specifySizeBox.Checked;
            }
            set
            {
                specifySizeBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets the selected font size
        /// </summary>
        public float SelectedFontSize
        {
            get
            {
                if (fontSizeBox.Text != null && fontSizeBox.Text != "")
                {                    
                    // Typed text that is not a number in the current UI culture reads as size 10,
                    // like an empty box.
                    float size;
                    // Parsing uses the same culture as SetFontSizeProperty, so for example 10.5 is
                    // written as "10,5" under a comma-decimal culture and reads back as 10.5.
                    return float.TryParse(fontSizeBox.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.CurrentUICulture, out size) ? size : 10;
                }
                else
                {
                    return 10;
                }
            }
        }

        public void EnableFontSizeChooser(bool enable)
        {
            fontSizeBox.Enabled = enable;
        }

        private void specifySizeBox_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableFontSizeChooser(specifySizeBox.Checked);
        }

        private void fontSizeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OnFontChange != null)
            {
                OnFontChange();
            }
         }
    }
}
