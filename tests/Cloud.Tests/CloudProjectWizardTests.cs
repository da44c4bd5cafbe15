/*
 * Tests the finishing and location steps of the cloud project wizard against a fake server that
 * picks each answer from the request's method and path. The first test skips the pages: it fills
 * LanguageCloudProjectWizardData the way the pages would leave it and sets its client builder by
 * reflection. It then calls OnFinish, waits for the completion event, and checks the creation
 * request and the project in the local store. The second test builds a LocationViewModel over the
 * data providers and checks how the flat folder list becomes a tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.Platform.Interfaces.Timers;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Newtonsoft.Json;
using Xunit;
using File = Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model.File;
using FileRole = Garletor.ApiClientSdk.StudioBFF.RequestModels.FileRole;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The cloud project wizard (320): when the wizard finishes, its data creates the project in the fake cloud through
    /// the BFF client (the project's details and its files in one request), downloads it and makes it a local project;
    /// its location view model lists the account's folders through the wizard's data providers.
    /// </summary>
    public class CloudProjectWizardTests
    {
        /// <summary>
        /// Builds the wizard data directly, so this test depends only on OnFinish and not on any
        /// page view model.
        /// </summary>
        [Fact]
        public void A_finished_wizard_creates_the_project_in_the_cloud_and_downloads_it_as_a_local_project()
        {
            var id = Guid.NewGuid().ToString();
            // The project the download route serves; its Location matches the wizard's folder-7.
            var cloudProject = new ProjectModelDownload
            {
                Id = id, Name = "Brochure", Description = "", SourceLanguage = "en-US", TargetLanguages = { "de-DE" }, AccountId = "acc-1", CreatedBy = "ann",
                CreatedAtDateTime = "2026-01-01T00:00:00Z", DueDateTime = "2026-02-01T00:00:00Z", Location = "folder-7",
                FileAnalytics = new FileAnalytics(), Customer = new Customer { Id = "c1", Name = "Acme" },
                SourceFiles = new List<DownloadProjectFile>(), TargetFiles = new List<DownloadProjectFile>(), Tasks = new List<TaskDownloadModel>(),
                ProjectSettings = new ProjectSettings { StandardPenaltySettings = new StandardPenaltySettings(), TagVerifierSettings = new TagVerifierSettings() }
            };
            // Only two routes answer: a POST to projects returns the id, and the download under
            // that id returns cloudProject. Everything else gets a 404.
            using (var server = new FakeServer(r => r.Method == "POST" && r.Path == "/studio-bff/v1/projects" ? new FakeServer.Answer { Body = "{\"projectId\":\"" + id + "\"}" }
                : r.Path.StartsWith("/studio-bff/v1/projects/" + id + "/download") ? new FakeServer.Answer { Body = JsonConvert.SerializeObject(cloudProject) }
                : new FakeServer.Answer { Status = 404, Body = "{}" }))
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                var container = Cloud(server);
                if (!GlobalServices.Context.TryGetService(out IUserSettingsService _))
                {
                    GlobalServices.Context.RegisterService(Mock.Of<IUserSettingsService>(u => u.UserSettings == SettingsUtil.CreateSettingsBundle()));
                }
                CommonPaths.RecentCloudProjectsLocation = api.DataFolder;
                var provider = api.Open();
                var projects = new Mock<IProjectManagementService>();
                // SetupAllProperties makes properties that the code sets keep their values;
                // ProjectsProvider is then given a fixed answer on the next line.
                projects.SetupAllProperties();
                projects.Setup(p => p.ProjectsProvider).Returns(provider);
                var path = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(api.DataFolder).FullName, "brochure.txt");
                System.IO.File.WriteAllText(path, "Hello world");
                var created = new TaskCompletionSource<IProject>();

                // The wizard's data as its pages leave it (the presenter gives it the account's client builder).
                var data = new LanguageCloudProjectWizardData(container.GetInstance<ILanguageCloudUriHelper>(), container.GetInstance<ITimerWrapperFactory>(),
                    new Mock<IStudioWindow> { DefaultValue = DefaultValue.Mock }.Object, container.GetInstance<IEventAggregator>(),
                    container.GetInstance<ITelemetryService>(), container.GetInstance<INotificationShower>(), Mock.Of<IMessageService>(),
                    Mock.Of<IExceptionHandlingService>(), projects.Object, container.GetInstance<ILanguageCloudProjectIntegratorBuilder>())
                {
                    // These values stand in for what the general, engine and workflow pages would
                    // have saved; the file is marked translatable.
                    ProjectName = "Brochure", DueDate = new DateTime(2026, 2, 1), Location = new Location { Id = "folder-7", Name = "Acme" },
                    FileTypeSettings = new FileTypeConfiguration { ConfigurationId = "cfg-1" }, SourceLanguage = new Language("en-US"),
                    TargetLanguages = new List<Language> { new Language("de-DE") }, TranslationProfileId = "engine-1", WorkflowId = "wf-1",
                    Entitlements = new Entitlements { AllowWorkflowManagement = true },
                    ProjectFiles = { new File(path) { Usage = FileRole.Translatable } },
                    LanguageCloudWizard_ProcessCompleted = p => created.TrySetResult(p)
                };
                // Set by reflection rather than in the initializer, because in the wizard the
                // presenter supplies it.
                typeof(LanguageCloudProjectWizardData).GetProperty("ApiClientBuilder").SetValue(data, container.GetInstance<IApiClientBuilder>());

                data.OnFinish();

                Assert.True(created.Task.Wait(TimeSpan.FromSeconds(30)), string.Join(", ", server.Requests));
                // The first request the server saw has to be the creation, before the download.
                var create = server.Requests.First();
                Assert.Equal("/studio-bff/v1/projects", create.Path);
                Assert.Contains("\"projectName\":\"Brochure\"", create.Body);
                Assert.Contains("\"locationId\":\"folder-7\"", create.Body);
                Assert.Contains("\"targetLanguages\":[\"de-DE\"]", create.Body);
                Assert.Contains("Hello world", create.Body);
                // The completed project's Guid is the id that the creation answer returned.
                Assert.Equal(Guid.Parse(id), created.Task.Result.Guid);
                Assert.True(provider.GetProject(Guid.Parse(id)).IsLCProject);
            }
        }

        /// <summary>
        /// The folder list comes from the fake server alone; no wizard data is needed.
        /// </summary>
        [Fact]
        public void The_location_page_lists_the_cloud_folders_as_a_tree_with_a_placeholder_for_a_parent_the_user_cannot_see()
        {
            // The root, a folder in it, and a folder in a folder the cloud doesn't list (a path runs from the parent up).
            using (var server = new FakeServer(r => r.Path.StartsWith("/studio-bff/v1/folders") ? new FakeServer.Answer { Body = "{\"items\":["
                + "{\"id\":\"r\",\"name\":\"acc-1\",\"path\":[],\"permissions\":[\"project.add\"]},"
                + "{\"id\":\"a\",\"name\":\"Acme\",\"path\":[{\"id\":\"r\",\"name\":\"acc-1\"}],\"location\":\"r\",\"permissions\":[\"project.add\"]},"
                + "{\"id\":\"c\",\"name\":\"Docs\",\"path\":[{\"id\":\"b\",\"name\":\"Hidden\"},{\"id\":\"r\",\"name\":\"acc-1\"}],\"location\":\"b\",\"permissions\":[]}],\"itemsCount\":3}" }
                : new FakeServer.Answer { Status = 404, Body = "{}" }))
            {
                var container = Cloud(server);
                // The location view model reads the folders through these providers, which use the
                // container's client builder pointed at the fake server.
                var providers = new LCDataProvidersBuilder().Build(container.GetInstance<IApiClientBuilder>(), new CloudExceptionParser(NullLogger.Instance), Mock.Of<IMessageService>());
                var locations = new LocationViewModel(providers, new Entitlements(), container.GetInstance<ILanguageCloudUriHelper>(), container.GetInstance<IEventAggregator>(),
                    NullLogger.Instance, Mock.Of<IProcessStarter>(), new List<string> { "project.add" });

                // Waited on directly, since nothing else triggers the load here.
                locations.LoadLocationsAsync().Wait();

                // The view model adds one node named "Root" above the account's root folder r.
                var root = locations.Locations.Single();
                Assert.Equal("Root", root.Name);
                // Folders a and b sit under r, and c sits under b; b is inserted even though the
                // cloud never lists it.
                Assert.Equal(new[] { "r", "a", "b", "c" }, root.GetNodeAndDescendants().Select(l => l.Id));
                // Folder b is built from c's path and is shown as "..", because the user cannot
                // see it.
                Assert.Equal("..", root.GetNodeAndDescendants().Single(l => l.Id == "b").Name);
                // The required permission is sent as a query parameter on the folder request.
                Assert.StartsWith("/studio-bff/v1/folders?permissions=project.add", server.Last.Path);
            }
        }

        /// <summary>
        /// The cloud's modules, signed in to the fake cloud.
        /// </summary>
        private static SimpleInjectorContainerWrapper Cloud(FakeServer server)
        {
            // Builds the same modules in the same order as the pages tests, then signs in to the
            // fake server with a token.
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            container.Register(() => new Mock<IExceptionHandlingService>().Object);
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            new Garletor.ProjectApi.Implementation.ProjectImplementationModule().Initialize(container);
            new LanguageCloudModule().Initialize(container);
            var account = container.GetInstance<IApiContext>();
            account.UrlGlobalApi = server.Url;
            account.UrlRegionalApi = server.Url.TrimEnd('/');
            account.AccessToken = "tok";
            account.HasAccountLoggedIn = true;
            return container;
        }
    }
}
