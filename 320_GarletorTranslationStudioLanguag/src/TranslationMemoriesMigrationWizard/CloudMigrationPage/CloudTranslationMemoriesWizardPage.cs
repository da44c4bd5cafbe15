/*
 * Builds this wizard page's view and view model the first time the wizard asks for its control. It
 * wires them from the wizard's shared data and its API client builder: data providers, field
 * template and language processing rule providers, and a translation memory creator. The creator
 * gets the user's entitlements, which are fetched synchronously from the BFF service during that
 * first build. OnShow makes the view model load its grid data and then call LoadAsync, and
 * OnFinish hands the decision to the view model's Finish. OnShow and OnFinish use _viewModel
 * directly, so GetControl must run before either of them.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.Notifications;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.Helpers;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.View;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage
{
    internal class CloudTranslationMemoriesWizardPage : AbstractInternalWizardPage<ITranslationMemoryMigrationWizardData>
    {
        private CloudTranslationMemoriesView _view;
        private CloudTranslationMemoriesViewModel _viewModel;
        private readonly ILogger<CloudTranslationMemoriesWizardPage> _logger;
        private readonly ILoggerFactory _loggerFactory;
        /// <summary>
        /// The factory is kept as a field because GetControl later creates a separate logger for
        /// the view model from it.
        /// </summary>
        public CloudTranslationMemoriesWizardPage()
        {
            _loggerFactory = StudioPluginManager.Resolve<ILoggerFactory>();
            _logger = _loggerFactory.CreateLogger<CloudTranslationMemoriesWizardPage>();
        }

        [ExcludeFromCodeCoverage]
        public override IWizardControl GetControl()
        {
            // The null check means the build runs once per page instance, and later calls return
            // the same view until Dispose clears it.
            if (_view == null)
            {
                _view = new CloudTranslationMemoriesView();
                // Site.Data is the wizard data shared across pages, and its ApiClientBuilder
                // supplies both BFF services built below.
                var apiClientBuilder = Site.Data.ApiClientBuilder;
                var messageService = GlobalServices.Context.GetService<IMessageService>();
                var languageCloudUriHelper =
                    StudioPluginManager.Resolve<BestMatchServiceStudioIntegration.Common.ILanguageCloudUriHelper>();
                var errorParser = new BestMatchServiceStudioIntegration.Common.CloudExceptionParser(_logger);
                var dataProviders = new LCDataProvidersBuilder().Build(apiClientBuilder, errorParser, messageService);
                var processStarter = new ProcessStarter();
                var translationBffService = apiClientBuilder.BuildDefault<ApiClientSdk.StudioTranslationBFF.ITranslationBFFService, ApiClientSdk.StudioTranslationBFF.TranslationBFFService>();
                var fieldTemplatesProvider = new FieldTemplatesProvider(translationBffService);
                var languageProcessingRulesProvider = new LanguageProcessingRulesProvider(translationBffService);
                var bffService = apiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();
                // The first GetControl call waits here until the permission request completes.
                var entitlements = GetLocationEntitlements(bffService);
                var mockedSelectableLanguagesList = new SelectableSupportedFlagsList(new RecentlyUsedLanguages(""));
                var cloudResourceHelper = new CloudTranslationMemoryCreator(entitlements, languageCloudUriHelper, processStarter, mockedSelectableLanguagesList);
                // Only the create-translation-memory permission is passed to the view model here,
                // not the longer list in LocationPermissions.
                var permissions = new List<string>()
                {
                    Constants.PermissionCreateTranslationMemory
                };
                _viewModel = new CloudTranslationMemoriesViewModel(Site.Data, cloudResourceHelper,
                    dataProviders, fieldTemplatesProvider, languageProcessingRulesProvider, permissions, _loggerFactory.CreateLogger<CloudTranslationMemoriesViewModel>());
                // Setting the view model as DataContext is what connects the view's bindings to
                // it.
                _view.DataContext = _viewModel;
            }

            return _view;
        }

        /// <summary>
        /// Copies five entitlement flags from the BFF permissions response into a new Entitlements
        /// object. Task.Run followed by Result blocks the caller, and any exception from the
        /// request surfaces wrapped in an AggregateException.
        /// </summary>
        private Api.ProjectManagement.IEntitlements GetLocationEntitlements(IStudioBFFService bffService)
        {
            var result = Task.Run(() => bffService.GetPermissionsAsync());
            var userEntitlements = result.Result;

            return new Entitlements
            {
                AllowPricingModelManagement = userEntitlements.AllowPricingModelManagement,
                AllowWorkflowManagement = userEntitlements.AllowWorkflowManagement,
                AllowCustomerManagement = userEntitlements.AllowCustomerManagement,
                AllowCustomerQuoting = userEntitlements.AllowCustomerQuoting,
                AllowProjectTemplateManagement = userEntitlements.AllowProjectTemplateManagement
            };
        }

        /// <summary>
        /// The first and back flags are ignored, so both loads run on every show, including when
        /// the user returns with Back.
        /// </summary>
        public override void OnShow(bool first, bool back)
        {
            _viewModel.LoadGridData();
            _viewModel.LoadAsync();
        }

        /// <summary>
        /// Next is always allowed, and nothing on this page is checked before moving on.
        /// </summary>
        public override bool OnNext()
        {
            return true;
        }

        /// <summary>
        /// The wizard finishes only when the view model's Finish returns true.
        /// </summary>
        public override bool OnFinish()
        {
            return _viewModel.Finish();
        }

        /// <summary>
        /// Returns early if nothing was built. Otherwise it drops both references, so a later
        /// GetControl would build a fresh view and view model.
        /// </summary>
        public override void Dispose()
        {
            if (_viewModel == null)
            {
                return;
            }
            
            _viewModel = null;
            _view = null;
        }
    }
}
