/*
 * Drives the cloud project wizard's pages against a fake server that picks each answer from the
 * request's method and path. Each test builds a dependency container pointed at that server and
 * has the presenter create the wizard data. It then builds the page view models by hand over that
 * data and its API client builder. The first test walks the general, engine, pricing and workflow
 * pages in order, and each page's Save writes its choice into the shared wizard data. It then
 * calls OnFinish and reads the one POST body the server recorded. The second test reads the
 * general page's validation messages before and after a location and a past due date are chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;
using Garletor.ApiClientSdk.StudioBFF.Models.Workflow;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Threading;
using Garletor.Platform.Interfaces.Timers;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.ViewModel;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Converters;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.FilesJob;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Service;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.ViewModel;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels.ViewModel;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.ViewModel;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.ViewModel;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Newtonsoft.Json;
using Xunit;
using ConfigurationModel = Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration.FileTypeConfiguration;
using EngineModel = Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationEngineResponseModel;
using EngineLanguages = Garletor.ApiClientSdk.StudioTranslationBFF.Models.Languages;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The cloud project wizard's pages (320), as the presenter's data and the pages' view models join them against a
    /// fake cloud: the general page lists the account's folders, a folder's file type configurations and templates;
    /// the template picked gives the engine, pricing model and workflow pages their choices, and finishing creates the
    /// project with them.
    /// </summary>
    public class CloudProjectWizardPagesTests
    {
        /// <summary>
        /// Walks every page in the order the wizard shows them, since each later page reads the
        /// choices an earlier page saved into the same wizard data object.
        /// </summary>
        [Fact]
        public void The_pages_fill_from_the_cloud_and_the_finished_wizard_creates_the_project_with_the_template_choices()
        {
            // The fake cloud returns this id when the project is created and serves the download
            // under it, so the last assertion can find the project in the local provider by the
            // same id.
            var id = Guid.NewGuid().ToString();
            // Every request goes through Answer with this id; the local project store's data
            // folder also holds the source file and the recent cloud projects.
            using (var server = new FakeServer(r => Answer(r, id)))
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                var container = Cloud(server);
                // GlobalServices is process-wide, so the settings service is registered only when
                // no earlier test has already put one there.
                if (!GlobalServices.Context.TryGetService(out IUserSettingsService _))
                {
                    GlobalServices.Context.RegisterService(Mock.Of<IUserSettingsService>(u => u.UserSettings == SettingsUtil.CreateSettingsBundle()));
                }
                // Points the recent cloud projects at the test store's folder instead of the
                // user's own location.
                CommonPaths.RecentCloudProjectsLocation = api.DataFolder;
                var provider = api.Open();
                var projects = new Mock<IProjectManagementService>();
                // Only ProjectsProvider is set up, and it returns the store that the final
                // IsLCProject check reads back.
                projects.Setup(p => p.ProjectsProvider).Returns(provider);
                var events = container.GetInstance<IEventAggregator>();
                var uriHelper = container.GetInstance<ILanguageCloudUriHelper>();
                var messages = Mock.Of<IMessageService>();
                // The licence allows five target languages, and the template asks for one (de-DE),
                // so the language count never blocks validation.
                var licence = Mock.Of<ISubscriptionLicense>(l => l.MaxTargetLanguages == 5);
                // Set from the wizard's completion event, so the test can wait for the finish with
                // a timeout instead of polling.
                var created = new TaskCompletionSource<IProject>();
                var presenter = Presenter(container, licence, messages, projects.Object);

                // The presenter's data takes the account's entitlements from the cloud's permissions.
                var data = (LanguageCloudProjectWizardData)presenter.CreateNewLanguageCloudProjectWizardData(null, licence);
                // Both flags come from the fake permissions route, and the same Entitlements
                // object is later handed to the pricing and workflow view models.
                Assert.True(data.Entitlements.AllowWorkflowManagement && data.Entitlements.AllowPricingModelManagement);
                // Subscribed before OnFinish is called so that the completion event cannot be
                // raised before anything listens.
                data.LanguageCloudWizard_ProcessCompleted += p => created.TrySetResult(p);

                // The general page, as GeneralPageViewModelBuilder joins it.
                var providers = new LCDataProvidersBuilder().Build(data.ApiClientBuilder, new CloudExceptionParser(NullLogger.Instance), messages);
                // The data providers are built over the wizard data's client builder, so the
                // page's folder, configuration and template requests all reach the fake server.
                var general = General(data, providers, events, uriHelper, licence, messages);
                var files = general.FileManagementControlViewModel;
                // Load starts the folder request; waiting on LoadingTask makes sure Locations is
                // filled before the next line picks from it.
                general.Load();
                general.LoadingTask.Wait();
                // Locations holds one root node; GetNodeAndDescendants flattens the tree so that
                // folder "a" can be picked by its id. Choosing a location starts another load,
                // which is why LoadingTask is waited on again.
                general.LocationViewModel.SelectedLocation = general.LocationViewModel.Locations.Single().GetNodeAndDescendants().Single(l => l.Id == "a");
                general.LoadingTask.Wait();
                // The page picks cfg-1 because it is the only configuration the fake cloud lists.
                Assert.Equal("cfg-1", general.SelectedFileTypeConfiguration.ConfigurationId);
                // The single template, tpl-1, carries the en-US to de-DE direction, so choosing it
                // sets the source language checked next and the target later seen in the POST
                // body.
                general.ProjectTemplateViewModel.SelectedProjectTemplate = general.ProjectTemplateViewModel.ProjectTemplates.Single();
                Assert.Equal("en-US", general.SelectedSourceLanguage.IsoCode);
                general.ProjectName = "Brochure";
                // The due date is a week ahead, which meets the rule that the second test shows
                // failing for yesterday.
                general.DateTimeEditorViewModel.DueDateDate = DateTime.Today.AddDays(7);
                var path = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(api.DataFolder).FullName, "brochure.txt");
                System.IO.File.WriteAllText(path, "Hello world");
                // AddFiles returns true when the file is accepted; the file's text "Hello world"
                // is looked for later in the creation request.
                Assert.True(files.AddFiles(new List<string> { path }));
                // Any validation errors are joined into the assertion message, so a failure names
                // the fields that blocked it.
                Assert.True(general.Validate(), string.Join(", ", general.GetErrors(null).Cast<string>()));
                // Save copies the page's choices into the wizard data, where the later pages and
                // OnFinish read them.
                general.Save();

                // The engine, pricing and workflow pages, as their pages' OnInit joins them: each selects the template's choice.
                var engines = new TranslationEnginesViewModel(data, events, new TranslationEnginesUserControlViewModel(
                    new TranslationEngineProvider(data.ApiClientBuilder.BuildDefault<ITranslationBFFService, TranslationBFFService>(), NullLogger.Instance),
                    NullLogger.Instance, uriHelper, new List<string> { "project.add" }));
                // A single StudioBFF client is shared by the pricing and workflow providers; the
                // engine provider uses the translation BFF client built above.
                var studioBff = data.ApiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();
                var pricing = new PricingModelsViewModel(data, events, new PricingModelUserControlViewModel(new PricingProvider(studioBff), NullLogger.Instance,
                    events, uriHelper, data.Entitlements, Mock.Of<IProcessStarter>()));
                var workflows = new WorkflowViewModel(data, events, new WorkflowUserControlViewModel(new WorkflowProvider(studioBff,
                    new WorkflowConverter(new WorkflowConverterHelper())), data.Entitlements, NullLogger.Instance, uriHelper));
                // The fake engine list has one engine, engine-1, for en-US to de-DE, which matches
                // the template's profile, so validation passes and Save stores it as the
                // translationProfileId.
                engines.LoadDataAsync().Wait();
                Assert.True(engines.Validate());
                engines.Save();
                pricing.SubscribeToChanges();
                pricing.LoadPricingModelsAsync().Wait();
                // 0.1 is the New price the fake pricing model pm-1 sets for en-US to de-DE, so a
                // single row with that value shows the template's model was loaded for the
                // project's one language direction.
                Assert.Equal(0.1, pricing.LanguagePrices.Single().New);
                Assert.True(pricing.Validate());
                // PricingModelsViewModel's Save is not public, so it is called by reflection; if
                // it is renamed, GetMethod returns null and Invoke throws.
                typeof(PricingModelsViewModel).GetMethod("Save", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(pricing, null);
                // The fake workflow list has one workflow, wf-1, which is the template's
                // WorkflowId, so it is selected and saved.
                workflows.LoadDataAsync().Wait();
                Assert.True(workflows.Validate());
                workflows.Save();

                // The project is created in the background, and the test waits on the completion
                // event below.
                data.OnFinish();

                // On timeout, the message lists every request the server saw, which shows which
                // route answered 404.
                Assert.True(created.Task.Wait(TimeSpan.FromSeconds(30)), string.Join(", ", server.Requests));
                // Single also fails if the creation was posted more than once.
                var create = server.Requests.Single(r => r.Method == "POST");
                // Each fragment is a JSON property that one page's choice produced; "Hello world"
                // shows that the file's content travels in the same request.
                foreach (var expected in new[] { "\"projectName\":\"Brochure\"", "\"locationId\":\"a\"", "\"translationProfileId\":\"engine-1\"", "\"workflowId\":\"wf-1\"",
                    "\"pricingModelId\":\"pm-1\"", "\"projectTemplateId\":\"tpl-1\"", "\"targetLanguages\":[\"de-DE\"]", "Hello world" })
                {
                    Assert.Contains(expected, create.Body);
                }
                // The project served by the download route under the returned id ends up in the
                // local store, marked as a cloud project.
                Assert.True(provider.GetProject(Guid.Parse(id)).IsLCProject);
            }
        }

        /// <summary>
        /// Checks the general page's validation alone; no page after it is built.
        /// </summary>
        [Fact]
        public void The_general_page_needs_a_location_where_projects_may_be_created_and_a_due_date_ahead()
        {
            // No project is created in this test, so the id given to Answer is never returned to
            // anything.
            using (var server = new FakeServer(r => Answer(r, "none")))
            {
                var container = Cloud(server);
                var messages = Mock.Of<IMessageService>();
                var licence = Mock.Of<ISubscriptionLicense>(l => l.MaxTargetLanguages == 5);
                var data = (LanguageCloudProjectWizardData)Presenter(container, licence, messages, Mock.Of<IProjectManagementService>()).CreateNewLanguageCloudProjectWizardData(null, licence);
                var general = General(data, new LCDataProvidersBuilder().Build(data.ApiClientBuilder, new CloudExceptionParser(NullLogger.Instance), messages),
                    container.GetInstance<IEventAggregator>(), container.GetInstance<ILanguageCloudUriHelper>(), licence, messages);
                // Loads the folders and then leaves both the location and the due date unset.
                general.Load();
                general.LoadingTask.Wait();

                // With neither a location nor a due date set, both editors report an error.
                Assert.False(general.Validate());
                Assert.Equal(new[] { "Select a location." }, general.LocationViewModel.GetErrors(null).Cast<string>());
                Assert.Equal(new[] { "Enter a due date that lies ahead." }, general.DateTimeEditorViewModel.GetErrors(null).Cast<string>());

                // Folder "b" is listed but has no permissions, and the permission list must
                // include "project.add".
                general.LocationViewModel.SelectedLocation = general.LocationViewModel.Locations.Single().GetNodeAndDescendants().Single(l => l.Id == "b");
                general.DateTimeEditorViewModel.DueDateDate = DateTime.Today.AddDays(-1);
                Assert.False(general.Validate());
                // The message comes from the dictionary that General passes to LocationViewModel,
                // which maps "project.add" to this text.
                Assert.Equal(new[] { "No projects here" }, general.LocationViewModel.GetErrors(null).Cast<string>());
                // A date in the past gets the same message as no date at all.
                Assert.Equal(new[] { "Enter a due date that lies ahead." }, general.DateTimeEditorViewModel.GetErrors(null).Cast<string>());
            }
        }

        /// <summary>
        /// The wizard's presenter over the cloud's modules (its window and view switching stood in for).
        /// </summary>
        private static LanguageCloudProjectWizardPresenter Presenter(SimpleInjectorContainerWrapper container, ISubscriptionLicense licence, IMessageService messages,
            IProjectManagementService projects)
        {
            // The studio window mock uses DefaultValue.Mock, so its members return further mocks
            // instead of null when the presenter reaches into them.
            return new LanguageCloudProjectWizardPresenter(Mock.Of<ILanguageCloudProjectWizardPreShowVerifier>(), Mock.Of<Garletor.Desktop.Platform.Interfaces.IViewSwitcher>(),
                Mock.Of<ILanguageCloudService>(), licence, container.GetInstance<ILanguageCloudUriHelper>(), container.GetInstance<IApiClientBuilder>(), messages,
                NullLoggerFactory.Instance, container.GetInstance<ITimerWrapperFactory>(), new Mock<IStudioWindow> { DefaultValue = DefaultValue.Mock }.Object,
                container.GetInstance<IEventAggregator>(), container.GetInstance<ITelemetryService>(), container.GetInstance<INotificationShower>(),
                Mock.Of<IExceptionHandlingService>(), container.GetInstance<ILanguageCloudProjectIntegratorBuilder>(), projects);
        }

        /// <summary>
        /// The general page's view model, as GeneralPageViewModelBuilder joins it (with no default languages).
        /// </summary>
        private static GeneralPageViewModel General(LanguageCloudProjectWizardData data, ILCDataProviders providers, IEventAggregator events,
            ILanguageCloudUriHelper uriHelper, ISubscriptionLicense licence, IMessageService messages)
        {
            // One recent-languages list is shared by the custom languages view model and both flag
            // lists.
            var recent = new RecentlyUsedLanguages(string.Empty);
            // The file service's dispatcher and job service are mocks, so adding files does not
            // start a real scan job.
            var files = new FileManagementControlViewModel(events, new FilesLanguageService(Mock.Of<IDispatcherService>(), Mock.Of<IJobService>(),
                Mock.Of<IFilesScanJobRequest>(), 5), Mock.Of<IDispatcherService>(), messages);
            // The location view model requires "project.add" and maps it to the message the second
            // test expects; the nulls fill dependencies these tests never reach.
            return new GeneralPageViewModel(data,
                new LanguageCloudCustomLanguagesViewModel(Mock.Of<IStudioLicense>(), licence, recent, new SelectableSupportedFlagsList(recent), events, true),
                new SupportedFlagsList(recent), new LanguageFilterService(), null, null, providers, files, Mock.Of<IProcessStarter>(), NullLogger.Instance,
                events, uriHelper, new DateTimeEditorViewModel(new DateTimeNowWrapper()),
                new LocationViewModel(providers, data.Entitlements, uriHelper, events, NullLogger.Instance, Mock.Of<IProcessStarter>(),
                    new List<string> { "project.add" }, new Dictionary<string, string> { { "project.add", "No projects here" } }),
                new ProjectTemplateViewModel(NullLogger.Instance, providers, events, uriHelper, null, licence, messages, Mock.Of<IProcessStarter>(), null, null,
                    data.Entitlements, null));
        }

        /// <summary>
        /// The fake cloud: an account with a folder "a" (in the root "r", beside a folder "b" that allows no projects)
        /// holding a template for English to German with its engine, workflow, pricing model and file type configuration.
        /// </summary>
        private static FakeServer.Answer Answer(FakeServer.Request request, string id)
        {
            // Typed answers are serialized at the end; the folder and project-creation branches
            // return their JSON directly.
            object body;
            var path = request.Path;
            // Branch order matters. "/studio-bff/v1/file-type-settings/configurations/cfg-1" also
            // starts with the general configurations prefix, so the cfg-1 branch has to be tested
            // first or it would get the list instead of the settings.
            if (path.StartsWith("/studio-bff/v1/permissions"))
            {
                body = new PermissionsResponse { AllowWorkflowManagement = true, AllowPricingModelManagement = true, AllowCustomerQuoting = true };
            }
            else if (path.StartsWith("/studio-bff/v1/folders"))
            {
                // The folders form a flat list in which each item's location and path name its
                // parent. Root r and folder a allow "project.add"; folder b has no permissions.
                return new FakeServer.Answer { Body = "{\"items\":[{\"id\":\"r\",\"name\":\"acc-1\",\"path\":[],\"permissions\":[\"project.add\"]},"
                    + "{\"id\":\"a\",\"name\":\"Acme\",\"path\":[{\"id\":\"r\",\"name\":\"acc-1\"}],\"location\":\"r\",\"hasParent\":true,\"permissions\":[\"project.add\"]},"
                    + "{\"id\":\"b\",\"name\":\"Archive\",\"path\":[{\"id\":\"r\",\"name\":\"acc-1\"}],\"location\":\"r\",\"hasParent\":true,\"permissions\":[]}],\"itemsCount\":3}" };
            }
            else if (path.StartsWith("/studio-bff/v1/file-type-settings/configurations/cfg-1"))
            {
                // An empty list of settings for cfg-1, which is enough for the general page to
                // accept the configuration.
                body = new FileTypeSetiingsForConfigurationResponseModel { Items = new List<Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration.FileTypeSettingsForConfiguration>() };
            }
            else if (path.StartsWith("/studio-bff/v1/file-type-settings/configurations"))
            {
                body = new FileTypeConfigurationsModelResponse { Items = new List<ConfigurationModel> { new ConfigurationModel { ConfigurationId = "cfg-1", Name = "Default", Location = "r" } }, ItemsCount = 1 };
            }
            else if (path.StartsWith("/studio-bff/v1/project-templates"))
            {
                // The template's ids (cfg-1, engine-1, wf-1, pm-1) match the items the other
                // routes return, so each page finds the template's choice in its list.
                body = new ProjectTemplatesResponse { ItemsCount = 1, Items = new List<ProjectTemplate> { new ProjectTemplate { Id = "tpl-1", Name = "Brochures", Location = "a",
                    LocationPath = "acc-1\\Acme", FileProcessingConfigurationId = "cfg-1", TranslationProfileId = "engine-1", WorkflowId = "wf-1", PricingModelId = "pm-1",
                    LanguageDirections = new[] { new LanguageDirection { SourceLanguage = "en-US", TargetLanguage = "de-DE" } } } } };
            }
            else if (path.Contains("translation-engines"))
            {
                body = new List<EngineModel> { new EngineModel { Id = "engine-1", Name = "Engine", Location = "a",
                    Languages = new List<EngineLanguages> { new EngineLanguages { SourceLanguage = "en-US", TargetLanguages = new List<string> { "de-DE" } } },
                    Resources = new List<Garletor.ApiClientSdk.StudioTranslationBFF.Models.Resource>() } };
            }
            else if (path.StartsWith("/studio-bff/v2/workflows"))
            {
                body = new ProjectWorkflowsResponseModel { Items = new List<ProjectWorkflowModel> { new ProjectWorkflowModel { Id = "wf-1", Name = "Translate", Location = "a" } } };
            }
            else if (path.StartsWith("/studio-bff/v1/pricingModels"))
            {
                body = new AllPricingModelsResponse { Items = new List<PricingModel> { new PricingModel { Id = "pm-1", Name = "Standard", Location = "a",
                    FuzzyMatchCategories = new List<FuzzyMatchCategory>(), AdditionalCosts = new List<AdditionalCost>(),
                    LanguageDirectionPricing = new List<LanguageDirectionPricing> { new LanguageDirectionPricing { SourceLanguage = "en-US", TargetLanguage = "de-DE", New = 0.1,
                        FuzzyMatches = new List<FuzzyMatchPricing>() } } } } };
            }
            else if (request.Method == "POST" && path == "/studio-bff/v1/projects")
            {
                // The creation answer carries only the project id; the client then asks for the
                // download under that id.
                return new FakeServer.Answer { Body = "{\"projectId\":\"" + id + "\"}" };
            }
            else if (path.StartsWith("/studio-bff/v1/projects/" + id + "/download"))
            {
                // The download answer lists no files or tasks, but its collections and settings
                // are set to empty objects rather than left null.
                body = new ProjectModelDownload
                {
                    Id = id, Name = "Brochure", Description = "", SourceLanguage = "en-US", TargetLanguages = { "de-DE" }, AccountId = "acc-1", CreatedBy = "ann",
                    CreatedAtDateTime = "2026-01-01T00:00:00Z", Location = "a", FileAnalytics = new FileAnalytics(), Customer = new Customer { Id = "c1", Name = "Acme" },
                    SourceFiles = new List<DownloadProjectFile>(), TargetFiles = new List<DownloadProjectFile>(), Tasks = new List<TaskDownloadModel>(),
                    ProjectSettings = new ProjectSettings { StandardPenaltySettings = new StandardPenaltySettings(), TagVerifierSettings = new TagVerifierSettings() }
                };
            }
            else
            {
                // Any request with no route gets a 404, and it still shows up in server.Requests.
                return new FakeServer.Answer { Status = 404, Body = "{}" };
            }

            return new FakeServer.Answer { Body = JsonConvert.SerializeObject(body) };
        }

        /// <summary>
        /// The cloud's modules, signed in to the fake cloud.
        /// </summary>
        private static SimpleInjectorContainerWrapper Cloud(FakeServer server)
        {
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            container.Register(() => new Mock<IExceptionHandlingService>().Object);
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            new Garletor.ProjectApi.Implementation.ProjectImplementationModule().Initialize(container);
            new LanguageCloudModule().Initialize(container);
            // The API context is resolved from the container, so setting its URLs and token here
            // points every client the container builds at the fake server.
            var account = container.GetInstance<IApiContext>();
            account.UrlGlobalApi = server.Url;
            // If server.Url ends with a slash, the regional URL is the same address without it,
            // while the global URL keeps it.
            account.UrlRegionalApi = server.Url.TrimEnd('/');
            account.AccessToken = "tok";
            account.HasAccountLoggedIn = true;
            return container;
        }
    }
}
