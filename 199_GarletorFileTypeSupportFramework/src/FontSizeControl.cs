using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
	/// <summary>
	/// User control for selecting a font size
	/// </summary>
	public partial class FontSizeControl : UserControl
	{
		public delegate void FontChange();

		/// <summary>
		/// FontSizeControl
		/// </summary>
		public FontSizeControl()
		{
			InitializeComponent();				
			// This call syncs the size box's enabled state with the checkbox's designer state.
			EnableFontSizeChooser(specifySizeBox.Checked);
		}

		/// <summary>
		/// Whether or not to specify the font size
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
				float returnSize;
				// Empty or unparsable text reports 10. float.TryParse uses the current culture.
				if (fontSizeBox.Text != null && fontSizeBox.Text != "" && float.TryParse(fontSizeBox.Text, out returnSize))
				{
					return returnSize;
				}
				else
				{
					return 10;
				}
			}
		}
		
		/// <summary>
		/// Determines whether or not the font selection combo box should be editable
		/// </summary>
		/// <param name="enable"></param>
		public void EnableFontSizeChooser(Boolean enable)
		{
			// Unlike FontSelectionControl, toggling here does not raise OnFontChange.
			fontSizeBox.Enabled = enable;
		}
		
		/// <summary>
		/// Event that fires if the font size is changed via the font size combo list
		/// </summary>
		public event FontChange OnFontChange;
		
		/// <summary>
		/// Handler for checkbox state changed
		/// </summary>
		private void specifySizeBox_CheckedChanged(object sender, EventArgs e)
		{
			EnableFontSizeChooser(specifySizeBox.Checked);
		}

		/// <summary>
		/// Handler for change of selected index in font size combo list
		/// </summary>
		private void fontSizeBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The designer also wires this handler to TextUpdate, so typed edits notify as well.
			if (OnFontChange != null)
			{
				OnFontChange();
			}
		}

		/// <summary>
		/// Handler for when the text of the font size combo list is changed via the keyboard
		/// </summary>
		private void fontSizeBox_TextChanged(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(fontSizeBox.Text))
			{
				try
				{
					// Only whole numbers within Int32 pass, so "12.5" is rejected. Clearing the
					// text re-enters this handler with empty text, which the check above skips.
					Convert.ToInt32(fontSizeBox.Text);
				}
				catch (Exception)
				{
					MessageBox.Show(StringResources.FontSizeControl_InvalidInput_Error, StringResources.FontSizeControl_InvalidInput_Caption);
					fontSizeBox.Text = "";
				}
			}
		}
	}
}
