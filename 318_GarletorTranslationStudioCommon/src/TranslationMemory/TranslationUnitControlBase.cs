using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Common.Settings;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// The editor of one translation unit: its source segment above its target segment, each in a segment edit
	/// control of the editor (276), in a table of two rows.
	/// </summary>
	public class TranslationUnitControlBase : UserControl
	{
		protected TableLayoutPanel _tableLayoutPanel;
		protected SegmentEditControl _tuSourceSegmentControl;
		protected SegmentEditControl _tuTargetSegmentControl;

		/// <summary>
		/// Makes the two segment controls, editable unless isReadOnly, in the display settings and the translation
		/// results' font sizes of the user.
		/// </summary>
		public virtual void Initialize(bool isReadOnly)
		{
			var displaySettings = UserSettingsHelper.GetDisplaySettings(GlobalServices.UserSettingsService.UserSettings);
			_tuSourceSegmentControl = new SegmentEditControl(displaySettings.EditorEditControlDisplaySettings, displaySettings.GetFontSizeSettings(EditControlType.TMResultsSource))
			{
				Dock = DockStyle.Fill,
				Name = "sourceSegmentControl"
			};
			_tuTargetSegmentControl = new SegmentEditControl(displaySettings.EditorEditControlDisplaySettings, displaySettings.GetFontSizeSettings(EditControlType.TMResultsTarget))
			{
				Dock = DockStyle.Fill,
				Name = "targetSegmentControl"
			};
			_tuSourceSegmentControl.IsReadOnly = isReadOnly;
			_tuTargetSegmentControl.IsReadOnly = isReadOnly;
			_tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2 };
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.Controls.Add(_tuSourceSegmentControl, 0, 0);
			_tableLayoutPanel.Controls.Add(_tuTargetSegmentControl, 0, 1);
			Controls.Add(_tableLayoutPanel);
		}

		/// <summary>
		/// The unit's source segment as edited.
		/// </summary>
		public ISegment SourceSegment
		{
			get => _tuSourceSegmentControl.Document.Content as ISegment;
			set => SetSegment(_tuSourceSegmentControl, value);
		}

		/// <summary>
		/// The unit's target segment as edited.
		/// </summary>
		public ISegment TargetSegment
		{
			get => _tuTargetSegmentControl.Document.Content as ISegment;
			set => SetSegment(_tuTargetSegmentControl, value);
		}

		private static void SetSegment(SegmentEditControl control, ISegment segment)
		{
			control.Document.ReplaceContentContainer(segment);
			control.RedrawAfterContentChange();
		}
	}
}
