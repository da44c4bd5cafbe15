/*
 * Shows per-confirmation-level statistics for the active translatable document as a row of status
 * bar labels. The constructor loads the display unit and format from settings, creates one label
 * per level and then listens for active-document changes. Each document switch moves the
 * statistics-changed subscription to the new document and refreshes the labels. UpdateLabels
 * decides which labels are visible and UpdateStatistics fills in their text; both do nothing while
 * no translatable document is active. Double-clicking any label lets the user change unit and
 * format, which SaveState writes to a settings group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Statistics;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	internal class ConfirmationStatisticsStatusBarItems
	{
		private readonly IEditorService _service;
        private readonly IStatusBar _statusBar;
        /// <summary>
        /// Null until a translatable document becomes active; it is also the only document whose
        /// ConfirmationStatisticsChanged event this object is subscribed to.
        /// </summary>
        private ITranslatableDocument _currentDocument;
		/// <summary>
		/// Filled once by CreateLabels; every level that StatisticsUtil.ConfirmationLevels yields
		/// must have an entry here, or the indexer in UpdateLabels and UpdateStatistics throws.
		/// </summary>
		private Dictionary<ConfirmationLevel, ICommandBarLabel> _labels;
		private DisplayUnit _displayUnit;
		private DisplayFormat _displayFormat;
	    private readonly ISettingsGroup _settings;
        private readonly IInternalUIFactory _internalUIFactory;
        private readonly IStudioWindow _studioWindow;

	    private const string ConfirmationStatisticsStatusBarItems_DisplayUnit = "ConfirmationStatisticsStatusBarItems_DisplayUnit";
	    private const string ConfirmationStatisticsStatusBarItems_DisplayFormat = "ConfirmationStatisticsStatusBarItems_DisplayFormat";

        public ConfirmationStatisticsStatusBarItems(IEditorService service, IStatusBar statusBar, ISettingsGroup settings, IInternalUIFactory internalUIFactory, IStudioWindow studioWindow)
        {
            _settings = settings;
            _internalUIFactory = internalUIFactory;
            _studioWindow = studioWindow;
            // Percentage and Full are passed as the defaults for keys that hold no stored value.
            _displayUnit = (DisplayUnit)_settings.GetSetting<DisplayUnit>(ConfirmationStatisticsStatusBarItems_DisplayUnit, DisplayUnit.Percentage);
            _displayFormat = (DisplayFormat)_settings.GetSetting<DisplayFormat>(ConfirmationStatisticsStatusBarItems_DisplayFormat, DisplayFormat.Full);
            _service = service;
            _statusBar = statusBar;
			CreateLabels();
			// No document is active yet, so this call returns at once and the label texts stay
			// empty until the first ActiveDocumentChanged.
			UpdateLabels(false);
			_service.ActiveDocumentChanged += _service_ActiveDocumentChanged;
		}

		private void CreateLabels()
		{
			_labels = new Dictionary<ConfirmationLevel, ICommandBarLabel>();
			AddLabel(ConfirmationLevel.Unspecified);
			AddLabel(ConfirmationLevel.Draft);
			AddLabel(ConfirmationLevel.Translated);
			AddLabel(ConfirmationLevel.ApprovedTranslation);
			AddLabel(ConfirmationLevel.RejectedTranslation);
			AddLabel(ConfirmationLevel.ApprovedSignOff);
			AddLabel(ConfirmationLevel.RejectedSignOff);
		}

		private void AddLabel(ConfirmationLevel level)
		{
			// The command id embeds the level, e.g. ConfirmationLevelLabel_Draft, so each of the
			// seven labels gets a distinct id.
			ICommandBarLabel label = _internalUIFactory.CreateStatusBarLabel("ConfirmationLevelLabel_" + level.ToString());
			label.Text = string.Empty;
			label.ToolTipText = StatisticsUtil.GetConfirmationLevelName(level) + " " + StringResources.ConfirmationStatistics_Customize;
			label.Icon = StatisticsUtil.GetConfirmationLevelIcon(level);
			// All labels share this handler, so double-clicking any of them opens the same
			// settings dialog.
			label.DoubleClick += label_DoubleClick;
			_statusBar.Add(label);
			_labels[level] = label;
		}

        private void label_DoubleClick(object sender, EventArgs e)
        {
            using (ConfirmationStatisticsDisplaySettingsDialog dialog = new ConfirmationStatisticsDisplaySettingsDialog())
            {
                dialog.DisplayUnit = _displayUnit;
                dialog.DisplayFormat = _displayFormat;

                // Cancelling leaves unit and format untouched. On OK only the texts are refreshed,
                // because the choice does not change which levels are visible, and the new values
                // stay in memory until SaveState is called.
                if (dialog.ShowDialog(_studioWindow.NativeWindow) == DialogResult.OK)
                {
                    _displayUnit = dialog.DisplayUnit;
                    _displayFormat = dialog.DisplayFormat;
                    UpdateStatistics();
                }
            }
        }
        /// <summary>
        /// Writes to the group passed in, not to the _settings read in the constructor, so the
        /// choice persists only if the caller passes a group that is read back later.
        /// </summary>
        public void SaveState(ISettingsGroup settings)
        {
            settings.GetSetting<DisplayUnit>(ConfirmationStatisticsStatusBarItems_DisplayUnit).Value = _displayUnit;
            settings.GetSetting<DisplayFormat>(ConfirmationStatisticsStatusBarItems_DisplayFormat).Value = _displayFormat;
        }
		private void UpdateLabels(bool updateCommandBar)
		{
			if (_currentDocument == null)
			{
				return;
			}

			ConfirmationLevel confirmedConfirmationLevel = _currentDocument.Descriptor.ConfirmedConfirmationLevel;
			ConfirmationLevel rejectedConfirmationLevel = _currentDocument.Descriptor.RejectedConfirmationLevel;
			IConfirmationStatistics confirmationStatistics = _currentDocument.TotalConfirmationStatistics;
			foreach (ConfirmationLevel level in StatisticsUtil.ConfirmationLevels)
			{
				// A level is shown when its count is not zero or when it is the descriptor's
				// confirmed or rejected level, so those two appear even at zero; e.g. a document
				// holding only Draft segments whose confirmed level is Translated shows the Draft
				// and Translated labels.
				_labels[level].Visible = !confirmationStatistics[level].IsZero || level == confirmedConfirmationLevel ||
					level == rejectedConfirmationLevel;
			}

            UpdateStatistics();
			// Event-driven refreshes pass true so the status bar is told to update after
			// visibility may have changed; the constructor passes false.
			if (updateCommandBar)
			{
				_statusBar.UpdateCommandBar(false);
			}
		}

		private void UpdateStatistics()
		{
			if (_currentDocument == null)
			{
				return;
			}

			IConfirmationStatistics stats = _currentDocument.TotalConfirmationStatistics;
			ICountData count = stats.Total;
			foreach (ConfirmationLevel level in StatisticsUtil.ConfirmationLevels)
			{
				// Each text comes from the level's own count measured against the document total,
				// together with the statistics status and the chosen unit and format.
				_labels[level].Text = StatisticsUtil.FormatValue(stats[level], count, stats.Status, _displayUnit, _displayFormat);
			}
		}

        private void _service_ActiveDocumentChanged(IDocument document) 
		{
			// Detaching from the previous document first stops its statistics changes from
			// rewriting labels that now describe another document.
			if (_currentDocument != null)
			{
				_currentDocument.ConfirmationStatisticsChanged -= _currentDocument_ConfirmationStatisticsChanged;
			}

			// A null or non-translatable document leaves this null, and UpdateLabels then returns
			// without touching the labels, so they keep their last text and visibility.
			_currentDocument = document as ITranslatableDocument;

			if (_currentDocument != null)
			{
				_currentDocument.ConfirmationStatisticsChanged += _currentDocument_ConfirmationStatisticsChanged;
			}

			UpdateLabels(true);
		}

		private void _currentDocument_ConfirmationStatisticsChanged(object sender, EventArgs e)
		{
			UpdateLabels(true);
		}
    }
}
