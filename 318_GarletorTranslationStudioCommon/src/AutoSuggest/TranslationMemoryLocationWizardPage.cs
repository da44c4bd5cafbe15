/*
 * Wizard page where the user picks the translation memory that an auto-suggest dictionary is built
 * from. The browse command opens a memory-file dialog and writes the chosen path into the view
 * model. On save, the validator first checks the path, then the memory is opened through the
 * facade factory and checked again. Only when both checks pass are the path, facade and the
 * memory's languages stored in the wizard data; any failure shows the validator's message and
 * returns false.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    internal class TranslationMemoryLocationWizardPage : AbstractFilePathWizardPage<IGenerateAutoSuggestDictionaryWizardData>
    {
        /// <summary>
        /// Kept in a field so the browse lambda can update the path in the same view model the view
        /// is bound to.
        /// </summary>
        private FilePathWizardViewModel _viewModel;

        protected override FilePathWizardView GetFilePathWizardControl()
        {
            _viewModel = new FilePathWizardViewModel
            {
                FilePathLabel = StringResources.TranslationMemoryLocationWizardPage_FilePathLabelText,
                BrowseCommand = new RelayCommand(() =>
                {
                    // A null result leaves the current path untouched.
                    var filePath = CommonPaths.OpenTranslationMemory((IWin32Window)null, GetTranslationMemoryFileFilter());
                    if (filePath != null)
                    {
                        _viewModel.Path = filePath;
                    }
                })
            };
            return new FilePathWizardView { DataContext = _viewModel };
        }

        private string GetTranslationMemoryFileFilter()
        {
            // Joined with "|" as Windows Forms dialog filters require, so each of the three
            // filters becomes a separate choice in the dialog.
            return FileTypes.TranslationMemoryFileFilter + "|" +
                   FileTypes.TranslationMemoryTmxAndTmxGzFileFilter + "|" +
                   FileTypes.TranslationMemoryAllFileFilter;
        }

        protected override bool SaveFilePath(string filePath)
        {
            string invalidMessage;
            if (!IsTranslationMemoryFilePathValid(filePath, out invalidMessage))
            {
                Site.Wizard.ShowMessageService.ShowInformation(invalidMessage);
                return false;
            }

            // An unchanged path returns early, so the memory is not reopened and the stored facade
            // and languages stay as they are.
            if (Equals(filePath, Site.Data.TranslationMemoryFilePath))
            {
                return true;
            }

            var translationMemoryFacade = CreateTranslationMemory(filePath);
            if (!IsTranslationMemoryValid(translationMemoryFacade, out invalidMessage))
            {
                Site.Wizard.ShowMessageService.ShowInformation(invalidMessage);
                return false;
            }

            // The path is assigned first because the data class's path setter clears the facade
            // and languages, which are then filled from the newly opened memory.
            Site.Data.TranslationMemoryFilePath = filePath;
            Site.Data.TranslationMemoryFacade = translationMemoryFacade;
            Site.Data.SourceLanguage = translationMemoryFacade.SourceLanguage;
            Site.Data.TargetLanguage = translationMemoryFacade.TargetLanguage;
            return true;
        }

        private bool IsTranslationMemoryFilePathValid(string translationMemoryFilePath, out string invalidMessage)
        {
            var validator = new GenerateAutoSuggestDictionaryWizardDataValidator(new DirectoryWrapper());
            return validator.IsTranslationMemoryFilePathValid(translationMemoryFilePath, out invalidMessage);
        }

        private bool IsTranslationMemoryValid(ITranslationMemoryFacade translationMemory, out string invalidMessage)
        {
            // Only TMX memories turn on the wait cursor. DoEvents runs in every case so pending UI
            // messages are handled before validation starts.
            var isTmx = translationMemory is TmxTranslationMemoryFacade;
            if (isTmx)
            {
                Application.UseWaitCursor = true;
            }
            Application.DoEvents();

            try
            {
                var validator = new GenerateAutoSuggestDictionaryWizardDataValidator(new DirectoryWrapper());
                return validator.IsTranslationMemoryValid(translationMemory, out invalidMessage);
            }
            finally
            {
                // Reset in finally so the cursor returns to normal even if validation throws.
                Application.UseWaitCursor = false;
            }
        }

        private ITranslationMemoryFacade CreateTranslationMemory(string translationMemoryFilePath)
        {
            var translationMemoryFacadeFactory = new TranslationMemoryFacadeFactory();
            return translationMemoryFacadeFactory.CreateTranslationMemoryFacade(translationMemoryFilePath);
        }
    }
}
