/*
 * Assembles the translation memory automation wizard. It sets a fixed window configuration on the
 * injected builder and adds a single job page driven by TmAutomationWizardPageViewModel. It then
 * builds the wizard with a shared data object carrying the page resources, job request list, log
 * writer and event aggregator received at construction. The shared data holds the same list
 * instance, not a copy.
 */
using System.Collections.Generic;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.API;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Wizard;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.UI
{
    public class TranslationMemoryAutomationWizardFactory
    {
        private readonly IWizardBuilder _wizardBuilder;
        private readonly IPageResources _pageResources;
        /// <summary>
        /// Handed to the shared data unchanged; TmAutomationJobRequestFactory turns it into an
        /// array when the job is created.
        /// </summary>
        private readonly List<IJobRequest> _jobRequests;
        private readonly ILogWriter _logWriter;
        private readonly IEventAggregator _eventAggregator;

        public TranslationMemoryAutomationWizardFactory(
            IWizardBuilder wizardBuilder,
            IPageResources pageResources,
            List<IJobRequest> jobRequests,
            ILogWriter logWriter,
            IEventAggregator eventAggregator)
        {
            _wizardBuilder = wizardBuilder;
            _pageResources = pageResources;
            _jobRequests = jobRequests;
            _logWriter = logWriter;
            _eventAggregator = eventAggregator;
        }

        public IWizard<TmAutomationSharedWizardData> CreateWizard()
        {
            // The minimum size equals the initial 800 by 450 size, so the window cannot be shrunk
            // below its opening size; the same icon serves as the window icon and the page icon
            // fallback.
            var configuration = new WizardConfiguration
            {
                Id = "TranslationMemoryAutomation_TranslationMemoryAutomationWizard",
                Width = 800,
                Height = 450,
                MinWidth = 800,
                MinHeight = 450,
                Title = _pageResources.WindowTitle,
                WindowIcon = _pageResources.WindowIcon.ToImageSource(),
                PageIconFallback = _pageResources.WindowIcon.ToImageSource()
            };
            _wizardBuilder
                .SetConfiguration(configuration)
                .SetHeaderType(WizardHeaderType.Full)
                .AddJobPage<TmAutomationWizardPageViewModel>();

            var data = new TmAutomationSharedWizardData
            {
                PageResources = _pageResources,
                JobRequests = _jobRequests,
                LogWriter = _logWriter,
                EventAggregator = _eventAggregator
            };

            return _wizardBuilder.Build(data);
        }
    }
}
