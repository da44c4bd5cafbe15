/*
 * Assembles the migration details page: it resolves shared services, builds data providers on the
 * wizard's API client builder, creates one child view model per concern and passes them with the
 * wizard data into ProjectMigrationDetailsViewModel. The same logger, event aggregator, URI
 * helper, process starter and entitlements are shared across the children.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using static Garletor.Desktop.Platform.StudioPlatform;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Threading;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Converters;
using Garletor.TranslationStudio.LanguageCloud.Notifications;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.ProjectMigrationDetails
{
	public class ProjectMigrationDetailsViewModelBuilder
	{
		public IWizardPageViewModel Build (IWizardData wizardData)
		{
			// Requires a ProjectMigrationWizardData; any other IWizardData becomes null here and
			// the first member access below throws NullReferenceException.
			var projectWizardData = wizardData as ProjectMigrationWizardData;

			var uriHelper = StudioPluginManager.Resolve<ILanguageCloudUriHelper>();
			var subscription = StudioPluginManager.Resolve<ISubscriptionLicense>();
			var joinableTaskFactory = StudioPluginManager.Resolve<IJoinableTaskFactory>();

			var messageService = GlobalServices.Context.GetService<IMessageService>();
			var eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();

			// One logger typed for ProjectMigrationDetailsPage serves the exception parser and
			// every child model.
			var logger = StudioPluginManager.Resolve<Microsoft.Extensions.Logging.ILogger<ProjectMigrationDetailsPage>>();
			var cloudExceptionParser = new CloudExceptionParser(logger);

			var lcDataProviders = new LCDataProvidersBuilder().Build(projectWizardData.ApiClientBuilder, cloudExceptionParser, messageService);

			var entitlements = projectWizardData.Entitlements;

			// Engines come from the translation service client, while pricing models and workflows
			// share one studio service client.
			var translationBFF = projectWizardData.ApiClientBuilder.BuildDefault<ITranslationBFFService, TranslationBFFService>();
			var translationEngineProvider = new TranslationEngineProvider(translationBFF, logger);

			var studioBFF = projectWizardData.ApiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();
			var pricingModelProvider = new PricingProvider(studioBFF);
			var workflowProvider = new WorkflowProvider(studioBFF, new WorkflowConverter(new WorkflowConverterHelper()));

			var processStarter = new ProcessStarter();

			var dateTimeNowWrapper = new DateTimeNowWrapper();
			var dateTimeEditorViewModel = new DateTimeEditorViewModel(dateTimeNowWrapper);

			// The same one-item permission list goes to both the location and translation engine
			// view models.
			var createPermissionList = new List<string>
			{
				Constants.PermissionCreateProject
			};

			// Pairs the create-project permission with its validation message text for the
			// location view model.
			var permissionToErrorMessage = new Dictionary<string, string>
			{
				{
					Constants.PermissionCreateProject,
					StringResources.GeneralPage_LocationProjectCreationPermissionValidation
				}
			};

			var locationViewModel = new LocationViewModel(lcDataProviders,
				entitlements,
				uriHelper,
				eventAggregator,
				logger,
				processStarter,
				createPermissionList,
				permissionToErrorMessage);

			var pricingModelUserControlViewModel = new PricingModelUserControlViewModel(pricingModelProvider,
				logger,
				eventAggregator,
				uriHelper,
				entitlements,
				processStarter);

			var translationEnginesUserControlViewModel = new TranslationEnginesUserControlViewModel(translationEngineProvider,
				logger,
				uriHelper,
				createPermissionList);

			var workflowUserControlViewModel = new WorkflowUserControlViewModel(workflowProvider,
				entitlements,
				logger,
				uriHelper);

			// The template model gets the project's source and target language codes, computed
			// once here at build time.
			var projectTemplateViewModel = new ProjectTemplateViewModel(logger,
				lcDataProviders,
				eventAggregator,
				uriHelper,
				Studio.ActiveWindow,
				subscription,
				messageService,
				processStarter,
				projectWizardData.Project.SourceLanguage.IsoAbbreviation,
				projectWizardData.Project.TargetLanguages.Select(tl => tl.IsoAbbreviation).ToList(),
				projectWizardData.Entitlements,
				joinableTaskFactory);

			// The page receives the same event aggregator as the children and subscribes to
			// location and template change events on it.
			return new ProjectMigrationDetailsViewModel(projectWizardData,
				dateTimeEditorViewModel,
				locationViewModel,
				translationEnginesUserControlViewModel,
				pricingModelUserControlViewModel,
				workflowUserControlViewModel,
				eventAggregator,
				projectTemplateViewModel );
		}
	}
}
