/*
 * A user control for the editor's font-size options: an adapt-sizes checkbox plus minimum and
 * maximum size lists for source and for target. The four drop-down lists hold sizes as strings.
 * Private int properties parse the selected item, and set a size by selecting its decimal text.
 * The public source and target settings properties pack the shared checkbox and two list values
 * into EditControlFontSizeSettings objects, or unpack them back into the controls. The lists are
 * enabled only while the checkbox is checked. ValidateInput compares minimum against maximum only
 * while the maximum controls are shown.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.Settings
{
	public partial class EditorFontSizeControl : UserControl
	{
		/// <summary>
		/// The settings are assigned through the property setters, so the checkbox, the list
		/// selections and the enabled state are all set from the start.
		/// </summary>
		public EditorFontSizeControl()
		{
			InitializeComponent();
			SourceFontSizeSettings = new EditControlFontSizeSettings();
			TargetFontSizeSettings = new EditControlFontSizeSettings();
		}

		[Browsable(true)]
		[DefaultValue(true)]
		public bool ShowAdaptFontSizes
		{
			get { return _adaptFontSizesCheckBox.Visible; }
			set { _adaptFontSizesCheckBox.Visible = value; }
		}

		private bool _showMaximumFontSizeSettings = true;

		[Browsable(true)]
		[DefaultValue(true)]
		public bool ShowMaximumFontSizeSettings
		{
			// The requested value is kept in a field, because Visible also reads false while any
			// parent is hidden.
			get { return _showMaximumFontSizeSettings; }
			// Hiding the maximum controls also relabels the minimum labels with the plain source
			// and target size text, because each minimum list then stands alone as the size
			// setting.
			set
			{
				_minimumSourceFontSizeLabel.Text = value ? StringResources.EditorFontSizeControl_Source_MinimumSourceFontSize : StringResources.EditorFontSizeControl_Source_SourceFontSize;
				_minimumTargetFontSizeLabel.Text = value ? StringResources.EditorFontSizeControl_Target_MinimumTargetFontSize : StringResources.EditorFontSizeControl_Target_TargetFontSize;
				_showMaximumFontSizeSettings = value;
				_maximumSourceFontSizeLabel.Visible = value;
				_maximumSourceFontSizeComboBox.Visible = value;
				_maximumTargetFontSizeLabel.Visible = value;
				_maximumTargetFontSizeComboBox.Visible = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditControlFontSizeSettings SourceFontSizeSettings
		{
			// Each read builds a new object from the current selections, so changing the returned
			// object does not change the control. Every list involved must have a selection: with
			// none, SelectedItem is null and the read throws.
			get { return new EditControlFontSizeSettings(AdaptFontSizes, MinimumSourceFontSize, MaximumSourceFontSize); }
			set
			{
				// The source and target setters both write the one shared checkbox, so whichever
				// settings object is assigned last decides AdaptFontSizes.
				AdaptFontSizes = value.AdaptFontSizes;
				MinimumSourceFontSize = value.MinFontSize;
				MaximumSourceFontSize = value.MaxFontSize;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditControlFontSizeSettings TargetFontSizeSettings
		{
			get { return new EditControlFontSizeSettings(AdaptFontSizes, MinimumTargetFontSize, MaximumTargetFontSize); }
			set
			{
				AdaptFontSizes = value.AdaptFontSizes;
				MinimumTargetFontSize = value.MinFontSize;
				MaximumTargetFontSize = value.MaxFontSize;
			}
		}

		private bool AdaptFontSizes
		{
			get { return _adaptFontSizesCheckBox.Checked; }
			// CheckedChanged fires only when Checked actually changes. The explicit
			// UpdateComboBoxesEnabled call keeps the lists in step even when the assigned value
			// equals the current one.
			set
			{
				_adaptFontSizesCheckBox.Checked = value;
				UpdateComboBoxesEnabled();
			}
		}

		private int MinimumSourceFontSize
		{
			// The selected item text is parsed as an int; for example, the item "10" gives 10.
			get { return int.Parse(_minimumSourceFontSizeComboBox.SelectedItem.ToString()); }
			// The value is matched against the list's item strings, so 12 selects the item "12". A
			// size that is not in the list does not become the selection.
			set { _minimumSourceFontSizeComboBox.SelectedItem = value.ToString(); }
		}

		private int MaximumSourceFontSize
		{
			get { return int.Parse(_maximumSourceFontSizeComboBox.SelectedItem.ToString()); }
			set { _maximumSourceFontSizeComboBox.SelectedItem = value.ToString();  }
		}

		private int MinimumTargetFontSize
		{
		  get { return int.Parse(_minimumTargetFontSizeComboBox.SelectedItem.ToString()); }
		  set { _minimumTargetFontSizeComboBox.SelectedItem = value.ToString(); }
		}

		private int MaximumTargetFontSize
		{
		  get { return int.Parse(_maximumTargetFontSizeComboBox.SelectedItem.ToString()); }
		  set { _maximumTargetFontSizeComboBox.SelectedItem = value.ToString(); }
		}

		private void _adaptFontSizesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateComboBoxesEnabled();
		}

		/// <summary>
		/// The hidden maximum lists follow the same flag, so they are already in the right state if
		/// they are shown again later.
		/// </summary>
		private void UpdateComboBoxesEnabled()
		{
			_minimumSourceFontSizeComboBox.Enabled = AdaptFontSizes;
			_maximumSourceFontSizeComboBox.Enabled = AdaptFontSizes;
			_minimumTargetFontSizeComboBox.Enabled = AdaptFontSizes;
			_maximumTargetFontSizeComboBox.Enabled = AdaptFontSizes;
		}

		/// <summary>
		/// Shows a message and returns false at the first failing pair, with source checked before
		/// target. For example, a source minimum of 14 and maximum of 12 gives the source message
		/// and false. With the maximum controls hidden, it returns true without comparing anything.
		/// </summary>
		public bool ValidateInput()
		{
			if (ShowMaximumFontSizeSettings)
			{
				if (MinimumSourceFontSize > MaximumSourceFontSize)
				{
				  GlobalServices.MessageService.ShowInformation(StringResources.EditorFontSizeControl_Source_MinimumGreaterThanMaximum);
					return false;
				}
				if (MinimumTargetFontSize > MaximumTargetFontSize)
				{
					GlobalServices.MessageService.ShowInformation(StringResources.EditorFontSizeControl_Target_MinimumGreaterThanMaximum);
					return false;
				}
			}

			return true;
		}
	}
}
