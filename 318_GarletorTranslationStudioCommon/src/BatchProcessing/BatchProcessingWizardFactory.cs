/*
 * Builds the batch processing wizard from a fixed window configuration and an ordered list of
 * pages, running from task template choice through files, optional bilingual files, external
 * review update, retrofit and settings to a final page, all sharing the given data.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing.New;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Licensing;


namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    public class BatchProcessingWizardFactory : IBatchProcessingWizardFactory
    {
        private readonly IWizardBuilder _wizardBuilder;

        public BatchProcessingWizardFactory(IWizardBuilder wizardBuilder)
        {
            _wizardBuilder = wizardBuilder;
        }

        public IWizard<IBatchProcessingSharedData> CreateBatchProcessingWizard(IBatchProcessingSharedData wizardData)
        {
            var configuration = new WizardConfiguration
            {
                Id = "BatchProcessingWizard",
                MinWidth = 640,
                MinHeight = 600,
                Width = 800,
                Height = 600,
                Title = StringResources.BatchProcessingWizard_Title,
                PageIconFallback = ImageResources.BatchProcessing.ToImageSource()
            };
            // Pages are added in the order the wizard shows them, starting with template selection
            // and then files.
            _wizardBuilder.SetConfiguration(configuration)
                       .SetHeaderType(WizardHeaderType.Frame1)
                       .AddPage<SelectTaskTemplateView, SelectTaskTemplateViewModel>()
                       .AddPage<FilesWizardPageView, FilesWizardPageViewModel>();
            // The bilingual files page exists only when the license allows perfect match;
            // otherwise the files page is followed directly by the external review page.
            if (LicenseUtils.AllowPerfectMatch)
            {
                _wizardBuilder.AddPage<BilingualFilesPage, BilingualFilesPageViewModel>();
            }

            // Build binds all added pages to the passed shared data and the wizard service type.
            return _wizardBuilder.AddPage<UpdateFromExternalReviewPage, UpdateFromExternalReviewPageViewModel>()
                .AddPage<RetrofitPage, RetrofitPageViewModel>()
                .AddSettingsPage<SettingsPageWizardViewModel>()
                .AddPage<FinalPageView, FinalPageViewModel>()
                .Build<IBatchProcessingSharedData, IBatchProcessingWizardService>(wizardData);
        }
    }
}
