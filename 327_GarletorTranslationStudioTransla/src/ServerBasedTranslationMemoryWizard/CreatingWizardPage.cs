/*
 * Final wizard page: when started, it schedules one compound job that creates the server-based
 * translation memory from the wizard's shared data.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard
{
    internal class CreatingWizardPage : AbstractJobWizardPage<ServerBasedTranslationMemoryWizardData>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CreatingWizardPage()
        {
        }

        public override ICompoundJob Start(IJobService jobService)
        {
            // The request wraps Site.Data at start time, so it carries whatever the earlier pages
            // stored there.
            return jobService.ScheduleCompoundJob("Create Server-based Translation Memory",
                new ServerBasedTranslationMemoryWizardData.CreateTranslationMemoryJobRequest(this.Site.Data));
        }
    }
}
