/*
 * Wizard page that runs the dictionary job built by the job request factory and reports problems
 * when the job ends. After the base class has handled the finished job, the page looks through the
 * children of a compound job. It shows an information message for each phrase extraction child
 * that failed for lack of memory.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Common.Jobs;

namespace Garletor.TranslationStudio.Common.AutoSuggest.WizardPages
{
    internal class GenerateDictionaryJobViewModel : AbstractWizardPageJobViewModel<AutoSuggestWizardSharedData>
    {
        private readonly IMessageService _messageService;
        private readonly ILogger<GenerateDictionaryJobViewModel> _log;
        public GenerateDictionaryJobViewModel(IJobService jobService, IJobRequestFactory<AutoSuggestWizardSharedData> jobRequestFactory,
            IDisplayService displayService, IMessageService messageService, ILogger<GenerateDictionaryJobViewModel> log)
            : base(jobService, jobRequestFactory, displayService)
        {
            PageTitle = StringResources.GenerateAutoSuggestDictionaryWizard_JobPage_Name;
            PageDescription = StringResources.GenerateAutoSuggestDictionaryWizard_JobPage_Description;

            _messageService = messageService;
            _log = log;
        }

        public override string HelpId
        {
            get
            {
                return "NewAutoSuggestDictionaryWizard_Creating_AutoSuggest_Dictionary";
            }
        }

        protected override void OnJobFinished(IJob job)
        {
            base.OnJobFinished(job);

            // A job that is not compound cannot be inspected child by child, so only a warning is
            // logged and no message is shown.
            if (!(job is ICompoundJob compoundJob))
            {
                _log.LogWarning("Finished job is not a compound job. Cannot iterate through child jobs.");
                return;
            }

            foreach (var childJob in compoundJob.Jobs)
            {
                // Only an OutOfMemoryException from phrase extraction is reported here. Other
                // exceptions, and failures of other children, produce no message from this page.
                if (childJob.Request is PhraseExtractionJobRequest && childJob.Exception is OutOfMemoryException)
                {
                    _messageService.ShowInformation(StringResources.GenerateAutoSuggestDictionaryJobWizardPage_OutOfMemory);
                }
            }
        }
    }
}
