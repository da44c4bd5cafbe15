using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Globalization;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.ProjectApi;
using Garletor.Tests;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Events;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;
using Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard;
using Moq;
using Newtonsoft.Json;
using Xunit;
using ProjectSettings = Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The save to cloud wizard (320): its data, as its presenter makes it and its pages fill it, saves a local
    /// project to the cloud when the wizard finishes: the project's files go up as a package, the cloud is asked to
    /// make a project of it, its state is asked until the cloud has done so, and the local project becomes that cloud
    /// project.
    /// </summary>
    public class SaveToCloudTests
    {
        [Fact]
        public void A_local_project_saved_to_the_cloud_goes_up_as_a_package_and_becomes_the_cloud_project()
        {
            var cloudId = "5f1a5f1a5f1a5f1a5f1a5f1a";
            var cloudGuid = Garletor.Desktop.Platform.Extensions.GUIDExtensions.ToGuid(cloudId);
            int statusRequests = 0;
            using (var server = new FakeServer())
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                var container = Cloud(server);
                var provider = api.Open();
                var project = LocalProject(api, provider);
                var sourceId = project.GetTranslatableFiles(project.SourceLanguage).Single().Guid.ToString();
                var targetId = project.GetTranslatableFiles(new Language("de-DE")).Single().Guid.ToString();
                var cloudProject = new ProjectModelDownload
                {
                    Id = cloudId, Name = "Manual", Description = "", SourceLanguage = "en-US", TargetLanguages = { "de-DE" }, AccountId = "acc-1", CreatedBy = "ann",
                    CreatedAtDateTime = "2026-01-01T00:00:00Z", DueDateTime = "2026-03-01T00:00:00Z", Location = "folder-7", FileAnalytics = new FileAnalytics(),
                    Customer = new Customer { Id = "c1", Name = "Acme" },
                    SourceFiles = new List<DownloadProjectFile>(), TargetFiles = new List<DownloadProjectFile>(), Tasks = new List<TaskDownloadModel>(),
                    ProjectSettings = new ProjectSettings { StandardPenaltySettings = new StandardPenaltySettings(), TagVerifierSettings = new TagVerifierSettings() }
                };
                var newIds = new Dictionary<string, string> { { sourceId, Guid.NewGuid().ToString() }, { targetId, Guid.NewGuid().ToString() } };
                server.Reply = r =>
                    r.Path == "/studio-bff/v1/permissions" ? new FakeServer.Answer { Body = JsonConvert.SerializeObject(new PermissionsResponse { AllowWorkflowManagement = true }) }
                    : r.Method == "POST" && r.Path == "/studio-bff/v1/files/" ? new FakeServer.Answer { Body = "{\"fileId\":\"pkg-1\"}" }
                    : r.Method == "POST" && r.Path == "/package/v1/packages/projects/migrate-project" ? new FakeServer.Answer { Body = "{\"id\":\"mig-1\"}" }
                    : r.Path == "/package/v1/packages/projects/migrate-project/mig-1" ? new FakeServer.Answer { Body = ++statusRequests < 2
                        ? "{\"id\":\"" + Guid.NewGuid() + "\",\"status\":\"InProgress\"}"
                        : "{\"id\":\"" + Guid.NewGuid() + "\",\"status\":\"Done\",\"projectId\":\"" + cloudId + "\",\"externalId\":\"" + project.Guid + "\"}" }
                    : r.Path.StartsWith("/studio-bff/v1/projects/" + cloudGuid + "/download") ? new FakeServer.Answer { Body = JsonConvert.SerializeObject(cloudProject) }
                    : r.Path == "/studio-bff/v1/projects/" + cloudGuid + "/id-mapping" ? new FakeServer.Answer { Body = JsonConvert.SerializeObject(new IdMapping
                        { FileIdMapping = newIds.Select(p => new IdAssociation { OldId = p.Key, NewId = p.Value }).ToList() }) }
                    : new FakeServer.Answer { Status = 404, Body = "{}" };
                var saved = SaveToCloud(container, project, server);

                // The package (a zip, its entries' names in plain text) holds the project file, the source's native file
                // and the files' documents.
                var upload = server.Requests.Single(r => r.Path == "/studio-bff/v1/files/").Body;
                Assert.Contains("Manual.zip", upload);
                Assert.Contains("Manual.sdlproj", upload);
                Assert.Contains("en-US/manual.json", upload);
                Assert.Contains("en-US/manual.json.bcm", upload);
                Assert.Contains("de-DE/manual.json.bcm", upload);
                var migrate = server.Requests.Single(r => r.Path == "/package/v1/packages/projects/migrate-project");
                Assert.Contains("\"storedFileId\":\"pkg-1\"", migrate.Body);
                Assert.Contains("\"location\":\"folder-7\"", migrate.Body);
                Assert.Equal(2, statusRequests);
                // The local project is the cloud project now, its files under their cloud ids.
                Assert.Equal(cloudGuid, saved);
                var cloudCopy = provider.GetProject(cloudGuid);
                Assert.True(cloudCopy.IsLCProject);
                Assert.Equal(Guid.Parse(newIds[targetId]), cloudCopy.GetTranslatableFiles(new Language("de-DE")).Single().Guid);
            }
        }

        [Fact]
        public void A_migration_the_cloud_fails_leaves_the_local_project_as_it_was()
        {
            using (var server = new FakeServer())
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                var container = Cloud(server);
                var project = LocalProject(api, api.Open());
                var id = project.Guid;
                server.Reply = r =>
                    r.Path == "/studio-bff/v1/permissions" ? new FakeServer.Answer { Body = JsonConvert.SerializeObject(new PermissionsResponse()) }
                    : r.Method == "POST" && r.Path == "/studio-bff/v1/files/" ? new FakeServer.Answer { Body = "{\"fileId\":\"pkg-1\"}" }
                    : r.Method == "POST" && r.Path == "/package/v1/packages/projects/migrate-project" ? new FakeServer.Answer { Body = "{\"id\":\"mig-1\"}" }
                    : r.Path == "/package/v1/packages/projects/migrate-project/mig-1" ? new FakeServer.Answer { Body = "{\"status\":\"Error\",\"message\":\"No room\"}" }
                    : new FakeServer.Answer { Status = 404, Body = "{}" };

                Assert.Equal(id, SaveToCloud(container, project, server));

                // Nothing is asked of the cloud project, and the local project keeps its id and is enabled again.
                Assert.DoesNotContain(server.Requests, r => r.Path.Contains("/download") || r.Path.Contains("/id-mapping"));
                Assert.Equal(id, api.Open().GetProject(id).Guid);
                Assert.False(project.IsProjectDisabled);
                Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "STC_" + id)));
            }
        }

        /// <summary>
        /// Finishes the wizard on the project, with its data as the presenter makes it (the account's entitlements from
        /// the cloud) and the details page leaves it, and waits for the save to end; the id of the project it ended with.
        /// </summary>
        private static Guid SaveToCloud(SimpleInjectorContainerWrapper container, IProject project, FakeServer server)
        {
            var window = new Mock<IStudioWindow> { DefaultValue = DefaultValue.Mock };
            window.Setup(w => w.BeginInvoke(It.IsAny<Delegate>())).Callback<Delegate>(d => d.DynamicInvoke()).Returns((IAsyncResult)null);
            window.Setup(w => w.ServiceContext).Returns(GlobalServices.Context);
            // The program's container and main window, as the wizard's data finds them.
            var containerField = typeof(StudioPluginManager).GetField("Container", BindingFlags.NonPublic | BindingFlags.Static);
            var programContainer = containerField.GetValue(null);
            containerField.SetValue(null, container);
            StudioPlatform.Studio = Mock.Of<IStudio>(s => s.ActiveWindow == window.Object);
            var checkedProject = new TaskCompletionSource<Guid>();
            using (GlobalServices.Context.GetService<IEventAggregator>().GetEvent<CheckProjectMessagesEvent>().Subscribe(e => checkedProject.TrySetResult(e.ProjectId)))
            {
                try
                {
                    var data = (ProjectMigrationWizardData)new ProjectMigrationWizardPresenter(project, Mock.Of<ILanguageCloudProjectWizardPreShowVerifier>(), window.Object)
                        .CreateWizardData(container.GetInstance<IApiClientBuilder>());
                    data.ProjectName = "Manual";
                    data.DueDateTime = new DateTime(2026, 3, 1);
                    data.SelectedLocation = new Location { Id = "folder-7", Name = "Acme" };
                    data.SelectedTranslationEngine = new TranslationEngine { Id = "engine-1", Name = "Engine" };

                    data.OnFinish();

                    Assert.True(checkedProject.Task.Wait(TimeSpan.FromSeconds(60)), string.Join(", ", server.Requests));
                    // The job ends after it has reported (it tells the window), before the window is taken away.
                    Assert.True(System.Threading.SpinWait.SpinUntil(() => GlobalServices.JobService.Jobs.Count == 0, TimeSpan.FromSeconds(30)));
                    return checkedProject.Task.Result;
                }
                finally
                {
                    StudioPlatform.Studio = null;
                    containerField.SetValue(null, programContainer);
                }
            }
        }

        /// <summary>
        /// A local project with a file in its source language and its bilingual file, split into its target language.
        /// </summary>
        private static IProject LocalProject(Garletor.ProjectApi.Tests.ProjectApi api, IProjectsProvider provider)
        {
            var project = provider.CreateNewProject(api.ProjectFile("Manual"), new Language("en-US"), new Language("de-DE"), (IProjectTemplate)null);
            var source = project.AddTranslatableFile(api.WriteFile("manual.json", "{\"title\": \"Hello world\"}"), "");
            var bilingual = Path.Combine(api.Folder, "manual.json.sdlxliff");
            project.FileTypeConfiguration.FilterManager.GetConverterToDefaultBilingual(new[] { source.LocalFilePath }, bilingual, new Language("de-DE"), null, null).Parse();
            using (var stream = System.IO.File.OpenRead(bilingual))
            {
                source.UploadNewVersion(stream, "manual.json.sdlxliff", DateTime.UtcNow, "");
            }
            project.SplitIntoTargetLanguage(new IProjectFile[] { source }, new Language("de-DE"));
            project.Save();
            return project;
        }

        /// <summary>
        /// The cloud's modules in the program's plug-in container, signed in to the fake cloud, and the global services
        /// the wizard's data asks for.
        /// </summary>
        private static SimpleInjectorContainerWrapper Cloud(FakeServer server)
        {
            PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            container.Register(() => new Mock<IExceptionHandlingService>().Object);
            container.Register(() => new Mock<IProjectManagementService> { DefaultValue = DefaultValue.Mock }.Object);
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            new Garletor.ProjectApi.Implementation.ProjectImplementationModule().Initialize(container);
            new LanguageCloudModule().Initialize(container);
            var account = container.GetInstance<IApiContext>();
            account.UrlGlobalApi = server.Url;
            account.UrlRegionalApi = server.Url.TrimEnd('/');
            account.AccessToken = "tok";
            account.HasAccountLoggedIn = true;
            Register<IUserSettingsService>(() => Mock.Of<IUserSettingsService>(u => u.UserSettings == SettingsUtil.CreateSettingsBundle()));
            // The program's job service, which the platform module registers in the program (its class is the platform's own).
            Register(() => (IJobService)Activator.CreateInstance(typeof(PlatformModule).Assembly.GetType("Garletor.Desktop.Platform.Implementation.Services.JobService"), true));
            Register(() => container.GetInstance<IEventAggregator>());
            Register(() => Mock.Of<IMessageService>());
            Register(() => Mock.Of<IExceptionHandlingService>());
            Register(() => container.GetInstance<IProjectManagementService>());
            return container;
        }

        private static void Register<T>(Func<T> service) where T : class, IService
        {
            if (!GlobalServices.Context.TryGetService(out T _))
            {
                GlobalServices.Context.RegisterService(service(), typeof(T));
            }
        }
    }
}
