using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
	/// <summary>
	/// User control to selecting a custom font
	/// </summary>
	public partial class FontSelectionControl : UserControl
	{
		public delegate void FontChange();
		/// <summary>
		/// FontSelectionControl
		/// </summary>
		public FontSelectionControl()
		{
			InitializeComponent();
			// These calls run after InitializeComponent so each chooser's enabled state matches
			// its checkbox. They also raise OnFontChange, which has no subscribers yet.
			EnableFontChooser(_fontNameCheckbox.Checked);
			EnableSizeChooser(_fontSizeCheckbox.Checked);
			EnableColorChooser(_fontColorCheckbox.Checked);
			fontComboBox1.Populate(useDefaultHeight: true);
		}

		/// <summary>
		/// Sets the SelectedIndex for fontSelection ComboBox based on the fontName provided
		/// </summary>
		/// <param name="fontName"></param>
		public void SetFontNameProperty(string fontName)
		{
			var fontIndex = fontComboBox1.FindString(fontName);
			// FindString returns the first item that starts with fontName, ignoring case, or -1.
			// Both -1 and 0 select the first item.
			fontComboBox1.SelectedIndex = fontIndex > 0 ? fontIndex : 0;
			// The combo is enabled directly because setting Checked raises CheckedChanged only
			// when the value actually changes.
			fontComboBox1.Enabled = true;
			_fontNameCheckbox.Checked = true;
		}

		/// <summary>
		/// Attempts to set the selected value for the font size control.
		/// </summary>
		/// <param name="fontSize"></param>
		public void SetFontSizeProperty(string fontSize)
		{
			int fontSizeValue;
			// Text that is not an integer, or an integer outside the control's range, keeps the
			// previous size, since NumericUpDown throws for values outside its range.
			var success = Int32.TryParse(fontSize, out fontSizeValue);
			if (success && fontSizeValue >= _fontSizeControl.Minimum && fontSizeValue <= _fontSizeControl.Maximum)
			{
				_fontSizeControl.Value = fontSizeValue;
			}
			_fontSizeControl.Enabled = true;
			_fontSizeCheckbox.Checked = true;
		}

		/// <summary>
		/// Attempts to set the selected value for the font color.
		/// </summary>
		/// <param name="fontColor"></param>
		public void SetFontColorProperty(string fontColor)
		{
			var colorConverter = new ColorConverter();
			// This accepts colour names or components, e.g. "255, 0, 0" for pure red. The
			// invariant culture keeps the comma separator independent of the user's locale.
			colorPanel.BackColor = (Color) colorConverter.ConvertFromString(null, CultureInfo.InvariantCulture, fontColor);
			_fontColorCheckbox.Checked = true;
			colorButton.Enabled = true;
		}

		/// <summary>
		/// Whether or not to specify the font
		/// </summary>
		public bool SpecifyFont
		{
			get
			{
				return _fontNameCheckbox.Checked;
			}
			set
			{
				_fontNameCheckbox.Checked = value;
			}
		}

		/// <summary>
		/// Whether or not to specify the font size
		/// </summary>
		public bool SpecifySize
		{
			get
			{
				return _fontSizeCheckbox.Checked;
			}
			set
			{
				_fontSizeCheckbox.Checked = value;
			}
		}

		/// <summary>
		/// Whether or not to specify the font color
		/// </summary>
		public bool SpecifyColor
		{
			get
			{
				return _fontColorCheckbox.Checked;
			}
			set
			{
				_fontColorCheckbox.Checked = value;
			}
		}

		public const string DefaultSelectedFontName = "Arial";
		
		/// <summary>
		/// Gets the selected font name
		/// </summary>
		public string SelectedFontName
		{
			get
			{
				// An unchecked box or no selection reports Arial.
				if (fontComboBox1.SelectedItem == null || !_fontNameCheckbox.Checked)
				{
					return DefaultSelectedFontName;
				}
				else
				{
					return fontComboBox1.SelectedItem.ToString();
				}
			}
		}

		/// <summary>
		/// Gets the selected font size
		/// </summary>
		public int SelectedFontSize
		{
			get
			{
				if (!_fontSizeCheckbox.Checked)
				{
					// This matches the designer's initial value of 10.
					return 10;
				}
				return (int)_fontSizeControl.Value;
			}
		}

		/// <summary>
		/// Gets the selected font color
		/// </summary>
		public Color SelectedFontColor
		{
			get 
			{
				if (!_fontColorCheckbox.Checked)
				{
					return Color.Black;
				}
				return colorPanel.BackColor;
			}
		}

		/// <summary>
		/// Event that fires when a font change occurs
		/// </summary>
		public event FontChange OnFontChange;
		
		/// <summary>
		/// Determines whether the font chooser is editable based on the checkbox
		/// </summary>
		public void EnableFontChooser(bool enable)
		{
			fontComboBox1.Enabled = enable;
			// Toggling a chooser raises OnFontChange because the reported value switches between
			// the chosen value and its default.
			FireFontChange();
		}
		
		/// <summary>
		/// Determines whether the font size chooser is editable based on the checkbox
		/// </summary>
		public void EnableSizeChooser(bool enable)
		{
			_fontSizeControl.Enabled = enable;
			FireFontChange();
		}

		/// <summary>
		/// Determines whether the font color chooser is editable based on the checkbox
		/// </summary>
		public void EnableColorChooser(bool enable)
		{
			colorPanel.Enabled = enable;
			colorButton.Enabled = enable;
			FireFontChange();
		}

		/// <summary>
		/// Calls the <see cref="OnFontChange"/> delegate
		/// </summary>
		private void FireFontChange()
		{
			if (OnFontChange != null)
			{
				OnFontChange();
			}
		}

		private void FontNameCheckboxCheckedChanged(object sender, EventArgs e)
		{
			EnableFontChooser(_fontNameCheckbox.Checked);
		}

		private void FontSizeCheckboxCheckedChanged(object sender, EventArgs e)
		{
			EnableSizeChooser(_fontSizeCheckbox.Checked);
		}

		private void FontColorCheckboxCheckedChanged(object sender, EventArgs e)
		{
			EnableColorChooser(_fontColorCheckbox.Checked);
		}

		private void FontComboBox1SelectedIndexChanged(object sender, EventArgs e)
		{
			FireFontChange();
		}

		private void ColorPanelBackColorChanged(object sender, EventArgs e)
		{
			// This fires both for dialog picks and for SetFontColorProperty.
			FireFontChange();
		}

		private void FontSizeControlValueChanged(object sender, EventArgs e)
		{
			FireFontChange();
		}

		private void ColorButtonClick(object sender, EventArgs e)
		{
			var colorPicker = new ColorDialog
													{
														Color = colorPanel.BackColor,
														AnyColor = true
													};			
			var response = colorPicker.ShowDialog();
			// Cancelling keeps the current colour and raises no change.
			if (response == DialogResult.OK)
			{
				colorPanel.BackColor = colorPicker.Color;
			}
		}
	}
}
