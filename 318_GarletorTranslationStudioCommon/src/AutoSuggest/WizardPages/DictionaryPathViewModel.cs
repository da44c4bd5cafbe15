/*
 * Wizard page where the user picks where the auto-suggest dictionary file is written. When the
 * page is shown with an empty path, it proposes a name in the recent dictionaries folder, built
 * from the translation memory's file name and the chosen languages. Submitting corrects the
 * extension and rejects network paths when shared dictionaries are not allowed. It then validates
 * the path and asks before overwriting an existing file. Only then is the path stored in the
 * wizard's shared data.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.TranslationMemory;

namespace Garletor.TranslationStudio.Common.AutoSuggest.WizardPages
{
    public class DictionaryPathViewModel : FilePathViewModel
    {
        private readonly IMessageService _messageService;
        private readonly IAutoSuggestDictionaryLocation _dictionaryLocation;
        private readonly IFile _fileWrapper;
        private readonly IDirectory _folderWrapper;
        private readonly ITranslationProviderService _translationProviderService;
        private readonly ILoggerFactory _loggerFactory;

        public DictionaryPathViewModel(IMessageService messageService, IAutoSuggestDictionaryLocation dictionaryLocation,
            IFile fileWrapper, IDirectory folderWrapper, ITranslationProviderService translationProviderService, ILoggerFactory loggerFactory)
        {
            _messageService = messageService;
            _dictionaryLocation = dictionaryLocation;
            _fileWrapper = fileWrapper;
            _folderWrapper = folderWrapper;
            _translationProviderService = translationProviderService;
            _loggerFactory = loggerFactory;

            PageTitle = StringResources.GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryLocationPage_Name;
            PageDescription = StringResources.GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryLocationPage_Description;

            FilePathLabel = StringResources.AutoSuggestDictionaryLocationWizardPage_FilePathLabelText;

            BrowseCommand = new RelayCommand(() =>
            {
                // A null result means no path was chosen, so the current Path is kept.
                var path = _dictionaryLocation.SaveAutoSuggestDictionary(null);
                if (path != null)
                {
                    Path = path;
                }
            });
        }

        public override string HelpId
        {
            get { return "NewAutoSuggestDictionaryWizard_AutoSuggest_Dictionary_Location"; }
        }

        public override void OnShow(bool navigatesForward)
        {
            // Filling in only when blank keeps a path the user typed or browsed to when the page
            // is shown again.
            if (String.IsNullOrWhiteSpace(Path))
            {
                Path = GenerateAutoSuggestDictionaryFilePath();
            }
        }

        public override bool Submit()
        {
            return SaveFilePath();
        }

        private bool SaveFilePath()
        {
            var validator = new GenerateAutoSuggestDictionaryWizardDataValidator(_folderWrapper, _translationProviderService, _loggerFactory.CreateLogger<GenerateAutoSuggestDictionaryWizardDataValidator>());
            // A wrong extension does not block the submit. The path is rewritten with a valid
            // extension, a warning is shown, and the later checks run on the corrected path.
            if (!string.IsNullOrEmpty(Path) && !validator.IsAutoSuggestDictionaryFileExtensionValid(Path))
            {
                Path = validator.MakeAutoSuggestDictionaryFileExtensionValid(Path);
                _messageService.ShowWarning(StringResources.GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryFileExtensionInvalid);
            }

            // A network path is refused here with its own error before general validation runs.
            if (!_model.CanGenerateSharedAutoSuggestDictionaries && !IsLocal(Path))
            {
                _messageService.ShowError(StringResources.GenerateAutoSuggestDictionaryWizard_SharedDictionaryError);
                return false;
            }

            string invalidMessage;
            if (!validator.IsAutoSuggestDictionaryFilePathValid(Path, out invalidMessage))
            {
                _messageService.ShowInformation(invalidMessage);
                return false;
            }

            // Answering No keeps the user on this page; any other answer lets the existing file be
            // replaced.
            if (_fileWrapper.Exists(Path))
            {
                var message = string.Format(StringResources.GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryFilePath_Replace, Path);
                var result = _messageService.ShowYesNoWarning(message, StringResources.GenerateAutoSuggestDictionaryWizard_Title);
                if (result == Buttons.No)
                {
                    return false;
                }
            }

            // The shared data is written only after every check has passed, so a failed submit
            // leaves the previous value in place.
            _model.AutoSuggestDictionaryFilePath = Path;
            return true;
        }

        private bool IsLocal(string autoSuggestDictionaryPath)
        {
            // A path starting with two backslashes, such as \\server\share\x.bpm, is treated as a
            // network share. Anything else, including drive-letter paths, counts as local.
            return !autoSuggestDictionaryPath.StartsWith(@"\\");
        }

        private string GenerateAutoSuggestDictionaryFilePath()
        {
            var translationMemoryFilePath = _model.TranslationMemoryFilePath;
            var fileName = System.IO.Path.GetFileNameWithoutExtension(translationMemoryFilePath);

            // Files downloaded by TM Migrator API will have a file ending 
            // of .tmx.gz. Other tmx.gz files might also exist so we have to 
            // check for both instances before setting the filename to be 
            // of the format "privateccarchive.tm_ENUSENGB.bpm" instead of 
            // "privateccarchive.tm.tm_ENUSENGB.bpm".
            if (translationMemoryFilePath.EndsWith(".gz"))
            {
                // For a .gz file the first call removes only .gz, so archive.tmx.gz gives
                // archive.tmx. This second call strips .tmx and leaves archive.
                fileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
            }

            var sourceLanguage = _model.SourceLanguage.IsoAbbreviation;
            var TargetLanguage = _model.TargetLanguage.IsoAbbreviation;
            // For example, archive with abbreviations en and fr gives archive_en_fr.bpm under the
            // recent dictionaries location.
            var dictionaryFileName = $"{fileName}_{sourceLanguage}_{TargetLanguage}.bpm";
            return System.IO.Path.Combine(_dictionaryLocation.RecentAutoSuggestDictionariesLocation, dictionaryFileName);
        }
    }
}
