/*
 * Holds the objects the automation wizard's pages share: page texts, job requests to run, log
 * writer and event aggregator. The setters are internal, so only this assembly fills them, as the
 * wizard factory does.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.API;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Wizard
{
    public class TmAutomationSharedWizardData : ISharedWizardData
    {
        public IPageResources PageResources { get; internal set; }

        public List<IJobRequest> JobRequests { get; internal set; }

        public IEventAggregator EventAggregator { get; internal set; }

        public ILogWriter LogWriter { get; internal set; }
    }
}
