/*
 * Supplies the wizard's job: a fixed title paired with an array copy of the shared data's job
 * requests, in list order, taken when CreateJob is called.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Wizard
{
    internal class TmAutomationJobRequestFactory : IJobRequestFactory<TmAutomationSharedWizardData>
    {
        public (string, IJobRequest[]) CreateJob(TmAutomationSharedWizardData model)
        {
            return (
                StringResources.WizardControl_UpdateTranslationMemories,
                model.JobRequests.ToArray());
        }
    }
}
