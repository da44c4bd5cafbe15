/*
 * The export wizard page that collects the target file path, an optional filter expression and the
 * TMX flag. Browse fills the path from a save-file dialog. Edit opens a filter dialog with the
 * memory's field definitions and replaces the filter only when that dialog is confirmed. Submit
 * validates the input, copies the three settings into the shared model and then defers to the base
 * class. Assigning the private FilterExpression property always regenerates FilterText.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions;
using Garletor.TranslationStudio.Common.UI;
using FilterExpression = Garletor.LanguagePlatform.TranslationMemory.FilterExpression;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard
{
    internal class SettingsWizardPageViewModel : AbstractWizardPageViewModel<TmExportSharedWizardData>
    {
        private readonly IDisplayService _displayService;
        private readonly IMessageService _messageService;
        private readonly ISaveFileDialogFactory _saveFileDialogFactory;
        private readonly IFile _file;
        /// <summary>
        /// Write this only through FilterExpression so FilterText stays in step; UpdateFilterText
        /// reads the field directly.
        /// </summary>
        private FilterExpression _filterExpression;

        public SettingsWizardPageViewModel(IDisplayService displayService, IMessageService messageService, ISaveFileDialogFactory saveFileDialogFactory, IFile file)
        {
            BrowseCommand = new RelayCommand(ExecuteBrowse);
            EditCommand = new RelayCommand(ExecuteEdit);
            _displayService = displayService;
            _messageService = messageService;
            _saveFileDialogFactory = saveFileDialogFactory;
            _file = file;
            PageTitle = StringResources.TranslationMemoryExportWizard_SettingsPage_Name;
            PageDescription = StringResources.TranslationMemoryExportWizard_SettingsPage_Description;
            // Assigning null through the property sets FilterText to the "no filter" text from the
            // start.
            FilterExpression = null;
        }

        public string ExportFilePath
        {
            get => Get<string>();
            set => Set(value);
        }

        public string FilterText
        {
            get => Get<string>();
            set => Set(value);
        }

        public bool ExportToTmx
        {
            get => Get<bool>();
            set => Set(value);
        }

        public ICommand BrowseCommand { get; }
        public ICommand EditCommand { get; }

        /// <summary>
        /// This property is private and not bound; the view shows only FilterText.
        /// </summary>
        private FilterExpression FilterExpression
        {
            get => _filterExpression;
            set
            {
                _filterExpression = value;
                UpdateFilterText();
            }
        }

        public override string HelpId => "Export_Wizard_Export_Options";

        /// <summary>
        /// Checks run in order: empty path, malformed path, missing extension, overwrite
        /// confirmation. The first failure shows a message and returns false. This method can also
        /// change ExportFilePath by appending ".tmx".
        /// </summary>
        public bool ValidateInput()
        {
            // The messages are shown inside the scope of the disposable returned by GetOwner.
            using (GetOwner())
            {
                if (string.IsNullOrWhiteSpace(ExportFilePath))
                {
                    _messageService.ShowError(StringResources.ExportWizard_SettingsPage_NoExportFilePath);
                    return false;
                }

                try
                {
                    // The FileInfo constructor throws for malformed paths, such as ones with
                    // illegal characters or ones that are too long. Any exception here counts as
                    // an invalid path.
                    var fileInfo = new FileInfo(ExportFilePath);
                    fileInfo.Refresh();
                }
                catch (Exception)
                {
                    _messageService.ShowError(StringResources.ExportWizard_SettingsPage_InvalidExportFilePath);
                    return false;
                }

                // Examples: "C:\out\export" becomes "C:\out\export.tmx", and "data.xml" becomes
                // "data.xml.tmx". "data.TMX.GZ" is kept because the comparison ignores case.
                if (!ExportFilePath.EndsWith(".tmx", StringComparison.InvariantCultureIgnoreCase) &&
                    !ExportFilePath.EndsWith(".tmx.gz", StringComparison.InvariantCultureIgnoreCase))
                {
                    ExportFilePath += ".tmx";
                }

                // The existence check runs after the extension is added, so it tests the final
                // file name. Answering No cancels the step, and any other answer continues.
                if (_file.Exists(ExportFilePath))
                {
                    var exportFileAlreadyExists = string.Format(StringResources.ExportWizard_SettingsPage_ExportFileAlreadyExists,
                        ExportFilePath);
                    if (_messageService.AskYesNoQuestion(exportFileAlreadyExists) == Buttons.No)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// When validation fails, the method returns false before the model is touched, so the
        /// shared data keeps its earlier values.
        /// </summary>
        public override bool Submit()
        {
            if (ValidateInput())
            {
                _model.ExportFilePath = ExportFilePath;
                _model.FilterExpression = FilterExpression;
                _model.ExportToTmx = ExportToTmx;
            }
            else
            {
                return false;
            }

            return base.Submit();
        }

        private void ExecuteBrowse()
        {
            using (ISaveFileDialog saveFileDialog = _saveFileDialogFactory.CreateDialog())
            {
                saveFileDialog.Filter = StringResources.TranslationMemoryExport_ExportFileFilter;
                saveFileDialog.Title = StringResources.TranslationMemoryExport_ExportFileDialogTitle;
                // CheckFileExists is false so the user can type a new file name.
                // SupportMultiDottedExtensions lets names ending in ".tmx.gz" keep both parts.
                saveFileDialog.CheckFileExists = false;
                saveFileDialog.AddExtension = true;
                saveFileDialog.DefaultExt = "tmx";
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.SupportMultiDottedExtensions = true;

                // This DialogResult is the Windows Forms enum. Cancelling leaves ExportFilePath
                // unchanged.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    ExportFilePath = saveFileDialog.FileName;
                }
            }
        }

        private void ExecuteEdit()
        {
            var data = new FilterExpressionData
            {
                Fields = _model.TmLanguageDirection.TranslationMemory.FieldDefinitions,
                FilterExpression = FilterExpression
            };

            // ShowDialog returns bool?, and only true applies the result; false or null keeps the
            // previous filter. The dialog may hand back a null filter, which shows the "no filter"
            // text.
            if (_displayService.ShowDialog<IWindow<FilterExpressionData>, FilterExpressionData>(data) == true)
            {
                FilterExpression = data.FilterExpression;
            }
        }

        private void UpdateFilterText()
        {
            // A null filter shows NoTranslationMemoryFilterSet; otherwise the display string is
            // built from the expression.
            FilterText = _filterExpression != null
                ? Util.GetFilterExpressionDisplayString(_filterExpression)
                : StringResources.NoTranslationMemoryFilterSet;
        }
    }
}
