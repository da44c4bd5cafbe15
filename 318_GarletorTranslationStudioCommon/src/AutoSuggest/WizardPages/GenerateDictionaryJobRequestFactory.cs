/*
 * Turns the wizard's shared data into the ordered list of jobs that build an auto-suggest
 * dictionary, returned with the job's display name. Phrase extraction is always queued and reads
 * the selected path directly. The exception is an Sdltm memory, which is first exported with the
 * wizard's filter to a random file in the temp folder. A final job deletes that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.Jobs;

namespace Garletor.TranslationStudio.Common.AutoSuggest.WizardPages
{
    internal class GenerateDictionaryJobRequestFactory : IJobRequestFactory<AutoSuggestWizardSharedData>
    {
        private readonly IMessageService _messageService;
        public GenerateDictionaryJobRequestFactory(IMessageService messageService)
        {
            _messageService = messageService;
        }

        #region IJobRequestFactory<AutoSuggestWizardSharedData> Members

        public ValueTuple<string, IJobRequest[]> CreateJob(AutoSuggestWizardSharedData model)
        {
            var jobRequests = new List<IJobRequest>();
            var isSdltm = model.TranslationMemoryFacade is SdltmTranslationMemoryFacade;

            string translationMemoryFilePath;
            if (isSdltm)
            {
                // The temp path gets no TMX extension; the same path is handed to the export,
                // extraction and delete jobs.
                translationMemoryFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                var sdltmFacade = (SdltmTranslationMemoryFacade) model.TranslationMemoryFacade;
                var tm = sdltmFacade.TranslationMemory;

                var exportJobRequest = new ExportSdltmToTmxJobRequest(tm.LanguageDirection, translationMemoryFilePath,
                    model.Filter, TmSizeCheckFailed, TranslationUnitFormat.Unknown);
                jobRequests.Add(exportJobRequest);
            }
            else
            {
                translationMemoryFilePath = model.TranslationMemoryFilePath;
            }

            // Order in the list matters: extraction follows the export that writes its input and
            // comes before the delete that removes it.
            var phraseExtractionJob = new PhraseExtractionJobRequest(translationMemoryFilePath, model.SourceLanguage, model.TargetLanguage, model.MaximumTranslationUnitsToProcess,
                model.AutoSuggestDictionaryFilePath);
            jobRequests.Add(phraseExtractionJob);

            if (isSdltm)
            {
                var deleteTemporaryTranslationMemory = new DeleteJobRequest(translationMemoryFilePath);
                jobRequests.Add(deleteTemporaryTranslationMemory);
            }

            return (StringResources.GenerateAutoSuggestDictionaryWizard_Job_Name, jobRequests.ToArray());
        }

        #endregion

        /// <summary>
        /// Passed to the export job as its callback for a failed size check; it only shows an
        /// information message.
        /// </summary>
        private void TmSizeCheckFailed()
        {
            _messageService.ShowInformation(string.Format(StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemory_Exported_TooSmall, 10000));
        }
    }
}
