/*
 * Turns the wizard data gathered on earlier pages into a single compound export job, scheduled
 * under the name "Exporting".
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.Jobs;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard
{
    internal class ExportingWizardPage : AbstractJobWizardPage<IExportWizardData>
    {
        public override ICompoundJob Start(IJobService jobService)
        {
            // Site.Data is read when Start runs, so the request uses whatever the settings page
            // stored on its last successful Next.
            return jobService.ScheduleCompoundJob("Exporting",
                new ExportSdltmToTmxJobRequest(Site.Data.TmLanguageDirection.LanguageDirection, Site.Data.ExportFilePath, 
                    Site.Data.FilterExpression, null, TmxExportFormat));
        }

        /// <summary>
        /// A true flag gives DrarovexTranslatorsWorkbench, and the default false gives
        /// TelvoDex2009.
        /// </summary>
        private TranslationUnitFormat TmxExportFormat => Site.Data.ExportToDrarovex2007 ? TranslationUnitFormat.DrarovexTranslatorsWorkbench : TranslationUnitFormat.TelvoDex2009;
    }
}
