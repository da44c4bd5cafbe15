/*
 * Shows analysis statistics for the translatable, non-source files selected in the files list,
 * with a toolbar of two combo boxes that choose how the table formats and counts its values.
 * OnInit keeps the settings group and subscribes to the selection event. The first call to
 * GetControl, whether from the platform or from that handler, builds the control and toolbar,
 * wires the combos and restores their last choices from settings. Combo changes go straight into
 * the table control, and SaveState writes the current indexes back under the same two keys.
 */
using System;
using System.Linq;
using Garletor.Core.Settings;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
    internal class AnalysisStatisticsViewPart : AbstractViewPart
    {
        #region Private constants
        
        /// <summary>
        /// Used by the settings read in GetControl and the write in SaveState, and also as a
        /// command bar label id; renaming a key means values stored under the old name are no
        /// longer read.
        /// </summary>
        private const string DisplayUnitKey = "DisplayUnit";
        private const string DisplayFormatKey = "DisplayFormat";

        #endregion

        #region Private fields

		/// <summary>
		/// Kept from OnInit so that GetControl, which can run later, can read the saved combo
		/// choices.
		/// </summary>
		private ISettingsGroup _settings;

        private readonly IEventAggregator _eventAggregator;
        private readonly IInternalUIFactory _internalUIFactory;

        private AnalysisStatisticsViewPartControl _control;
        private DisplayFormatComboBox _displayFormatCombo;
        private DisplayUnitComboBox _displayUnitCombo;        

        #endregion

        public AnalysisStatisticsViewPart(IInternalUIFactory internalUIFactory, IEventAggregator eventAggregator)
        {
            _internalUIFactory = internalUIFactory;
            _eventAggregator = eventAggregator;
        }

        #region AbstractViewPart Members

        protected override void OnInit(ISettingsGroup settings)
        {
            base.OnInit(settings);
            _settings = settings;
            // The selection event is subscribed here; the handler creates the control through
            // GetControl if it has not been requested yet.
            _eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>().Subscribe(OnFileListContentsChanged);
        }

        private void OnFileListContentsChanged(FilesListSelectedFilesChangedEvent filesChangedEvent)
        {
            // OfType drops entries that are not ITranslatableFile and the filter drops source
            // files, so a selection of one source file and two target files gives the control two
            // files. The query is deferred and only runs at ToArray, after GetControl.
            var translatableFiles = filesChangedEvent.SelectedFiles.OfType<ITranslatableFile>().Where(t => !t.IsSource);
            GetControl();
            _control.Files = translatableFiles.ToArray();
        }

        private void _displayUnitCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _control.TableControl.DisplayUnit = _displayUnitCombo.DisplayUnit;
        }

        private void _displayFormatCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _control.TableControl.DisplayFormat = _displayFormatCombo.DisplayFormat;
        }

		public override IInternalUIControl GetControl()
		{
			if (_control == null)
			{
				_control = new AnalysisStatisticsViewPartControl();

				IToolBar toolBar = CommandBars.ToolBars.AddToolBar("AnalysisStatisticsViewPart", "AnalysisStatisticsViewPart", "AnalysisStatisticsViewPart");

				ICommandBarLabel displayFormatLabel = _internalUIFactory.CreateCommandBarLabel(DisplayFormatKey);
			    displayFormatLabel.Text = StringResources.AnalysisStatisticsViewPart_DisplayFormat;
                displayFormatLabel.SizingMode = CommandBarLabelSizingMode.Automatic;

				toolBar.Add(displayFormatLabel);

				_displayFormatCombo = new DisplayFormatComboBox();
				_displayFormatCombo.SelectedIndexChanged += new EventHandler(_displayFormatCombo_SelectedIndexChanged);
				ICommandBarControl displayFormatItem = _internalUIFactory.CreateCommandBarControl("DisplayFormatCombo", "DisplayFormatCombo", _displayFormatCombo);
				toolBar.Add(displayFormatItem);

				ICommandBarLabel displayUnitLabel = _internalUIFactory.CreateCommandBarLabel(DisplayUnitKey);
			    displayUnitLabel.Text = StringResources.AnalysisStatisticsViewPart_DisplayUnit;
                displayUnitLabel.SizingMode = CommandBarLabelSizingMode.Automatic;

				toolBar.Add(displayUnitLabel);

				_displayUnitCombo = new DisplayUnitComboBox();
				_displayUnitCombo.SelectedIndexChanged += _displayUnitCombo_SelectedIndexChanged;
				ICommandBarControl displayUnitItem = _internalUIFactory.CreateCommandBarControl("ChartCombo", "ChartCombo", _displayUnitCombo);
				toolBar.Add(displayUnitItem);

				// Stored enum values are cast to int and used as combo indexes, so each enum's
				// numeric order must match the item order of its combo; the defaults apply when
				// nothing is stored. These assignments come after the handlers are attached, so a
				// SelectedIndexChanged they raise reaches the table control.
				_displayFormatCombo.SelectedIndex = (int)_settings.GetSetting<DisplayFormat>(DisplayFormatKey, DisplayFormat.ShowNumber).Value;
				_displayUnitCombo.SelectedIndex = (int)_settings.GetSetting<DisplayUnit>(DisplayUnitKey, DisplayUnit.Words).Value;
			}

			return _control;
		}

        public override void SaveState(ISettingsGroup settings)
        {
            base.SaveState(settings);
            // The combos exist only once GetControl has run; if the view was never shown, nothing
            // is written and the stored values stay as they were.
            if (_displayFormatCombo != null && _displayUnitCombo != null)
            {
                settings.GetSetting<DisplayUnit>(DisplayUnitKey).Value = (DisplayUnit)_displayUnitCombo.SelectedIndex;
                settings.GetSetting<DisplayFormat>(DisplayFormatKey).Value = (DisplayFormat)_displayFormatCombo.SelectedIndex;
            }
        }

        #endregion
    }
}
