/*
 * Provides a dockable editor panel that shows confirmation statistics for the active translatable
 * document. The control and its toolbar are built lazily on the first GetControl call, and two
 * combo boxes set the control's display format and display unit. From then on, every
 * active-document change and each Refresh hands the current document to the control.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Singletons;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Statistics;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	internal class ConfirmationStatisticsViewPart : AbstractViewPart
	{
		private readonly IEditorService _service;
		private readonly IInternalUIFactory _internalUIFactory;
		/// <summary>
		/// Null until GetControl runs; UpdateDetails checks it, so a Refresh before that does
		/// nothing.
		/// </summary>
		private ConfirmationStatisticsViewPartViewPartControl _control;
		private DisplayFormatComboBox _tableCombo;
		private DisplayUnitComboBox _chartCombo;

		public ConfirmationStatisticsViewPart(IInternalUIFactory internalUIFactory, IEditorService service)
		{
			_internalUIFactory = internalUIFactory;
			_service = service;
		}

		/// <summary>
		/// The chart combo sets the control's DisplayValue from its selected display unit, while
		/// the table combo sets the display format.
		/// </summary>
		private void _chartCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			_control.DisplayValue = _chartCombo.DisplayUnit;
		}

		private void _tableCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			_control.DisplayFormat = _tableCombo.DisplayFormat;
		}

		public override IInternalUIControl GetControl()
		{
			// Everything inside runs once, which also keeps the ActiveDocumentChanged handler from
			// being attached more than once.
			if (_control == null)
			{
				_control = new ConfirmationStatisticsViewPartViewPartControl();
				IToolBar toolbar = CommandBars.ToolBars.AddToolBar("ConfirmationStatisticsViewPart",
					"ConfirmationStatisticsViewPart", "ConfirmationStatisticsViewPart");

				ICommandBarLabel tableReportLabel =
					_internalUIFactory.CreateCommandBarLabel("TableDisplay");
				tableReportLabel.Text = StringResources.ConfirmationStatisticsViewPart_TableDisplay;
				tableReportLabel.SizingMode = CommandBarLabelSizingMode.Automatic;
				// Items are added in order, so the toolbar reads label, combo, label, combo.
				toolbar.Add(tableReportLabel);

				_tableCombo = new DisplayFormatComboBox();
				_tableCombo.SelectedIndexChanged += _tableCombo_SelectedIndexChanged;
				ICommandBarControl tableCombo = _internalUIFactory.CreateCommandBarControl("TableCombo", "TableCombo",
					_tableCombo);
				toolbar.Add(tableCombo);

				ICommandBarLabel chartReportLabel =
					_internalUIFactory.CreateCommandBarLabel("ChartDisplay");
				chartReportLabel.Text = StringResources.ConfirmationStatisticsViewPart_ChartDisplay;
				chartReportLabel.SizingMode = CommandBarLabelSizingMode.Automatic;
				toolbar.Add(chartReportLabel);

				_chartCombo = new DisplayUnitComboBox();
                _chartCombo.SelectedIndexChanged += _chartCombo_SelectedIndexChanged;
				ICommandBarControl chartCombo = _internalUIFactory.CreateCommandBarControl("ChartCombo", "ChartCombo",
					_chartCombo);
				toolbar.Add(chartCombo);

				// Loads the document that was already active before this part subscribed to
				// changes.
				UpdateDetails();
				_service.ActiveDocumentChanged += service_ActiveDocumentChanged;
			}
			return _control;
		}

		public override void Refresh()
		{
			base.Refresh();
			UpdateDetails();
		}

		private void UpdateDetails()
		{
			if (_control == null || _service == null)
			{
				return;
			}

	        // When no document is active, or the active one is not an ITranslatableDocument, the
	        // control receives null.
	        _control.TranslatableDocument = _service.ActiveDocument as ITranslatableDocument;
		}

		private void service_ActiveDocumentChanged(IDocument document)
		{
			UpdateDetails();
		}
	}
}
