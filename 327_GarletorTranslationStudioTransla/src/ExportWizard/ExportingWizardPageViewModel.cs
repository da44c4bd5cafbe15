/*
 * The wizard page that runs the export. The base class receives the job service, the factory that
 * turns the shared export data into job requests, and the display service. This class only
 * supplies the page title, description and help topic id.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard
{
    internal class ExportingWizardPageViewModel : AbstractWizardPageJobViewModel<TmExportSharedWizardData>
    {
        public ExportingWizardPageViewModel(IJobService jobService, IJobRequestFactory<TmExportSharedWizardData> jobRequestFactory,
            IDisplayService displayService)
            : base(jobService, jobRequestFactory, displayService)
        {
            PageTitle = StringResources.TranslationMemoryExportWizard_ExportingPage_Name;
            PageDescription = StringResources.TranslationMemoryExportWizard_ExportingPage_Description;
        }

        /// <summary>
        /// This id is the help topic for this page.
        /// </summary>
        public override string HelpId => "Export_Wizard_Exporting";
    }
}
