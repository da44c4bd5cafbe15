/*
 * Backs the wizard page that chooses the translation memory file for AutoSuggest dictionary
 * generation. Browse fills Path from an open-file dialog. Submitting first checks the path. Only
 * when the path differs from the one already in the shared data does it open a facade, validate
 * the memory on a worker task, and copy the path, facade and languages into the shared data. Any
 * failed check shows the validator's message and keeps the wizard on this page.
 */
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.AutoSuggest.WizardPages
{
    internal class TranslationMemoryPathViewModel : FilePathViewModel
    {
        private readonly IMessageService _messageService;
        private readonly IGenerateAutoSuggestDictionaryWizardDataValidator _dictionaryValidator;
        private readonly ITranslationMemoryFacadeFactory _tmFacadeFactory;

        public TranslationMemoryPathViewModel(IMessageService messageService, 
            IGenerateAutoSuggestDictionaryWizardDataValidator dictionaryValidator, 
            ITranslationMemoryFacadeFactory tmFacadeFactory)
        {
            _messageService = messageService;
            _dictionaryValidator = dictionaryValidator;
            _tmFacadeFactory = tmFacadeFactory;
            PageTitle = StringResources.GenerateAutoSuggestDictionaryWizard_TranslationMemoryLocationPage_Name;
            PageDescription = StringResources.GenerateAutoSuggestDictionaryWizard_TranslationMemoryLocationPage_Description;
            FilePathLabel = StringResources.TranslationMemoryLocationWizardPage_FilePathLabelText;
            BrowseCommand = new RelayCommand(() =>
            {
                // The dialog filter joins three file-type filters with "|"; a null result leaves
                // Path unchanged.
                string path = CommonPaths.OpenTranslationMemory(null, GetTranslationMemoryFileFilter());

                if (path != null)
                {
                    Path = path;
                }
            });
        }

        /// <summary>
        /// Set true only while a TMX memory is being validated, and cleared after validation for
        /// every memory type.
        /// </summary>
        public bool IsBusy { get => Get(() => IsBusy); set => Set(() => IsBusy, value); }

        public override string HelpId => "NewAutoSuggestDictionaryWizard_Select_TM";

        public override async Task<bool> SubmitAsync()
        {
            return await SaveFilePathAsync();
        }

        private async Task<bool> SaveFilePathAsync()
        {
            var isTranslationMemoryFilePathValid = 
                _dictionaryValidator.IsTranslationMemoryFilePathValid(Path, out string invalidMessage);

            if (!isTranslationMemoryFilePathValid)
            {
                _messageService.ShowInformation(invalidMessage);
                return false;
            }
            // Static Equals compares the strings by value and accepts nulls. An unchanged path
            // skips reopening, which keeps the existing facade and any languages saved by the
            // options page.
            if (!Equals(Path, _model.TranslationMemoryFilePath))
            {
                var translationMemory = _tmFacadeFactory.CreateTranslationMemoryFacade(Path);
                var (isValid, invalidTranslationMemoryMessage) = await IsTranslationMemoryValidAsync(translationMemory);

                if (!isValid)
                {
                    _messageService.ShowInformation(invalidTranslationMemoryMessage);
                    return false;
                }

                // Shared data is written only after validation passes, so a rejected file leaves
                // the previous memory in place.
                _model.TranslationMemoryFilePath = Path;
                _model.TranslationMemoryFacade = translationMemory;
                _model.SourceLanguage = translationMemory.SourceLanguage;
                _model.TargetLanguage = translationMemory.TargetLanguage;
            }
            return true;
        }

        private async Task<(bool isTranslationMemoryValid, string invalidTranslationMemoryMessage)> IsTranslationMemoryValidAsync(ITranslationMemoryFacade translationMemory)
        {
            var isTmx = translationMemory is TmxTranslationMemoryFacade;

            if (isTmx)
            {
                IsBusy = true;
            }

            var isValid = false;
            string invalidMessage = null;

            // Validation runs on a task started by Task.Factory.StartNew; its result and message
            // come back through the two locals captured above.
            await Task.Factory.StartNew(() =>
            {
                isValid = _dictionaryValidator.IsTranslationMemoryValid(translationMemory, out invalidMessage);
            });

            IsBusy = false;
            return (isValid, invalidMessage);
        }

        private string GetTranslationMemoryFileFilter()
        {
            return FileTypes.TranslationMemoryFileFilter + "|" + FileTypes.TranslationMemoryTmxAndTmxGzFileFilter + "|" + FileTypes.TranslationMemoryAllFileFilter;
        }
    }
}
