/*
 * Turns the settings collected by the export wizard into exactly one export job request. The
 * ExportToTmx flag selects TMX output, and otherwise the TelvoDex2009 format is used.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Common.Jobs;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard
{
    internal class ExportJobRequestFactory : IJobRequestFactory<TmExportSharedWizardData>
    {
        public (string, IJobRequest[]) CreateJob(TmExportSharedWizardData model)
        {
            IJobRequest[] jobRequests =
            {
                new ExportSdltmToTmxJobRequest(model.TmLanguageDirection.LanguageDirection, model.ExportFilePath,
                    model.FilterExpression, null,
                    model.ExportToTmx ? TranslationUnitFormat.TMX : TranslationUnitFormat.TelvoDex2009)
            };

            // The array always holds the single request built above, paired with the text
            // "Exporting".
            return ("Exporting", jobRequests);
        }
    }
}
