/*
 * Shows confirmation statistics for the non-source translatable files selected in the files list,
 * with table and chart display combos in its own toolbar. It subscribes to the selection event in
 * its constructor, so selections can arrive before the platform asks for the control; those are
 * held in a buffer and handed over when GetControl first builds the control. After that, each
 * selection goes straight to the control, and combo changes set the control's format and value
 * display directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
    internal class ConfirmationStatisticsViewPart : AbstractViewPart
    {
        #region Private fields

        private readonly IEventAggregator _eventAggregator;

		private FileConfirmationStatisticsViewPartViewPartControl _control;
		private DisplayFormatComboBox _tableCombo;
		private DisplayUnitComboBox _chartCombo;
        private readonly IInternalUIFactory _internalUIFactory;

        //may be set before the control has been instantiated - add to control when its done
        private IList<ITranslatableFile> _projectFiles;

        #endregion

        #region Construction and Initialization

        public ConfirmationStatisticsViewPart(IEventAggregator eventAggregator, IInternalUIFactory internalUIFactory)
        {
            _eventAggregator = eventAggregator;
            _internalUIFactory = internalUIFactory;
            // Subscribing in the constructor means selections made before GetControl still reach
            // the buffer.
            _eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>().Subscribe(OnFileListContentsChanged);
        }

        #endregion

        #region Event handlers

        private void OnFileListContentsChanged(FilesListSelectedFilesChangedEvent filesChangedEvent)
        {
            // Before the control exists, each event replaces the buffer with a new list, so only
            // the latest selection is kept; two selection changes leave just the files of the
            // second.
            if (_control == null)
            {
                _projectFiles = new List<ITranslatableFile>();
                foreach (IProjectFile file in filesChangedEvent.SelectedFiles)
                {
                    if (file is ITranslatableFile ifile)
                    {
                        if (!ifile.IsSource)
                        {
                            _projectFiles.Add(ifile);
                        }
                    }
                }

                return;
            }

            var projectFiles = new List<ITranslatableFile>();
            foreach (IProjectFile file in filesChangedEvent.SelectedFiles)
            {
                if (file is ITranslatableFile ifile)
                {
                    if (!ifile.IsSource)
                    {
                        projectFiles.Add(ifile);
                    }
                }
            }

            // ToArray gives the control its own array, separate from the list built above.
            _control.Files = projectFiles.ToArray();
        }

        #endregion

        #region AbstractViewPart Members

        /// <summary>
        /// shall return the control for this view part
        /// </summary>
        public override IInternalUIControl GetControl()
		{
			if (_control == null)
			{
				_control = new FileConfirmationStatisticsViewPartViewPartControl();

				IToolBar toolBar = CommandBars.ToolBars.AddToolBar("ConfirmationStatisticsViewPart", "ConfirmationStatisticsViewPart", "ConfirmationStatisticsViewPart");

				ICommandBarLabel displayFormatLabel = _internalUIFactory.CreateCommandBarLabel("TableDisplay");
			    displayFormatLabel.Text = StringResources.ConfirmationStatisticsViewPart_TableDisplay;
			    displayFormatLabel.SizingMode = CommandBarLabelSizingMode.Automatic;
				toolBar.Add(displayFormatLabel);

				_tableCombo = new DisplayFormatComboBox();
				_tableCombo.SelectedIndexChanged += (_tableCombo_SelectedIndexChanged);
				ICommandBarControl displayFormatItem = _internalUIFactory.CreateCommandBarControl("TableCombo", "TableCombo", _tableCombo);
				toolBar.Add(displayFormatItem);

				ICommandBarLabel displayValueLabel = _internalUIFactory.CreateCommandBarLabel("ChartDisplay");
			    displayValueLabel.Text = StringResources.ConfirmationStatisticsViewPart_ChartDisplay;
                displayValueLabel.SizingMode = CommandBarLabelSizingMode.Automatic;
				toolBar.Add(displayValueLabel);

				_chartCombo = new DisplayUnitComboBox();
				_chartCombo.SelectedIndexChanged += (_chartCombo_SelectedIndexChanged);
				ICommandBarControl displayValue = _internalUIFactory.CreateCommandBarControl("ChartCombo", "ChartCombo", _chartCombo);
				toolBar.Add(displayValue);

                // If no selection arrived before this point the buffer is still null and Files is
                // set to null. ToArray copies the buffered files, so clearing the buffer
                // afterwards leaves the control's array intact; later selections skip the buffer
                // because the control now exists.
                _control.Files = _projectFiles?.ToArray();
                _projectFiles?.Clear();
            }
			return _control;
		}

		private void _chartCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only attached inside GetControl after the control is created, so _control is set
			// whenever this runs.
			_control.DisplayValue = _chartCombo.DisplayUnit;
		}

		private void _tableCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			_control.DisplayFormat = _tableCombo.DisplayFormat;
		}
        #endregion
    }
}
