/*
 * Wraps a three-item drop-down list as a tri-state picker, mapping list index 0, 1 and 2 to
 * FontStyleEnum Inherit, Activate and Deactivate in both directions and relaying each selection
 * change as OnFontChange.
 */
using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Native.Xml
{
	/// <summary>
	/// Font style selection control.
	/// </summary>
	public partial class FontStyleSelectionControl : UserControl
	{
        public delegate void FontChange();

        public event Garletor.FileTypeSupport.Native.Xml.FontStyleSelectionControl.FontChange OnFontChange;
        /// <summary>
		/// Public constructor
		/// </summary>
		public FontStyleSelectionControl()
		{
			InitializeComponent();
			// Initialize to inherit
			fontStyleSelectionComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// The currently selected FontStyleEnum.
		/// </summary>
		public FontStyleEnum Selection
		{
			get
			{
				// Index -1, when nothing is selected, or any index past 2 reads as Inherit.
				switch(fontStyleSelectionComboBox.SelectedIndex)
				{
					case 0:
                        return FontStyleEnum.Inherit;
					case 1:
                        return FontStyleEnum.Activate;                        
					case 2:
                        return FontStyleEnum.Deactivate;
				    default:
                        return FontStyleEnum.Inherit;
				}
			}
			set
			{
				// A value outside the three named members selects index 0, so the list always
				// holds a selection after a set.
				switch (value)
				{
					case FontStyleEnum.Inherit:
						fontStyleSelectionComboBox.SelectedIndex = 0;
						break;
					case FontStyleEnum.Activate:
						fontStyleSelectionComboBox.SelectedIndex = 1;
						break;
					case FontStyleEnum.Deactivate:
						fontStyleSelectionComboBox.SelectedIndex = 2;
						break;
					default:
						fontStyleSelectionComboBox.SelectedIndex = 0;
						break;
				}
			}
		}

        private void fontStyleSelectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs for user picks and for changes made through the Selection setter alike.
            if (OnFontChange != null)
            {
                OnFontChange();
            }
        }
    }
}
