/*
 * Tests downloading a cloud project into a local one. A cloud project model, with two files, a
 * manual task, an automatic task and settings, is served as JSON at its download path, and every
 * other path answers 404. The container gets the platform, telemetry, common, project
 * implementation and cloud modules, and the account context points at the fake server. A download
 * operation is built from the container's integrator builder and a StudioBFF client, over a
 * temporary project API. It runs twice: the first run creates the project and is checked field by
 * field, and the second run updates that same project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Specification;
using Garletor.ProjectApi.Settings;
using FileRole = Garletor.ApiClientSdk.StudioBFF.Models.FileRole;
using WorkflowStage = Garletor.ApiClientSdk.StudioBFF.Models.WorkflowStage;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Newtonsoft.Json;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The cloud project builder (320): the download operation the download command makes, over the integrator the
    /// language cloud module's builder gives, fetches a cloud project from the fake back end and makes it a local
    /// project of the same id, with its files, tasks, task types and settings.
    /// </summary>
    public class CloudProjectTests
    {
        [Fact]
        public void A_downloaded_cloud_project_becomes_a_local_project_with_its_files_tasks_and_settings()
        {
            // New GUIDs on each run keep these ids apart from any projects already in the data
            // folder.
            string id = Guid.NewGuid().ToString(), source = Guid.NewGuid().ToString(), target = Guid.NewGuid().ToString(), task = Guid.NewGuid().ToString();
            // The name has a slash, which the local project name drops.
            var cloudProject = new ProjectModelDownload
            {
                Id = id, Name = "Manual/part 1", Description = "The manual", SourceLanguage = "en-US", TargetLanguages = { "de-DE" },
                AccountId = "acc-1", CreatedBy = "ann", CreatedAtDateTime = "2026-01-01T00:00:00Z", DueDateTime = "2026-02-01T00:00:00Z",
                Location = "folder-7", FileAnalytics = new FileAnalytics(), Customer = new Customer { Id = "c1", Name = "Acme" },
                SourceFiles = new List<DownloadProjectFile> { new DownloadProjectFile { Id = source, Name = "a.docx", Path = "", Role = FileRole.Translatable, LanguageCode = "en-US" } },
                TargetFiles = new List<DownloadProjectFile> { new DownloadProjectFile { Id = target, Name = "a.docx", Path = "", Role = FileRole.Translatable, LanguageCode = "de-DE" } },
                Tasks = new List<TaskDownloadModel>
                {
                    new TaskDownloadModel
                    {
                        // The manual task's files reference the target file's id, so the task
                        // should link to that local file.
                        Id = task, Status = FileTaskStatus.Assigned, Type = "translation", AssignedTo = "ann", DueDateTime = "2026-01-20T00:00:00Z",
                        Files = new List<DownloadProjectLightFile> { new DownloadProjectLightFile { Id = target, Name = "a.docx", LanguageCode = "de-DE" } },
                        TaskDetails = new TaskDetailsModel { TaskName = "Translation", TaskSystemKey = "translation", TaskStudioType = WorkflowStage.Translation, IsLocallyExecutable = true }
                    },
                    new TaskDownloadModel { Id = Guid.NewGuid().ToString(), IsAutomatic = true, Type = "pre-translate" }
                },
                ProjectSettings = new Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings
                {
                    StandardPenaltySettings = new StandardPenaltySettings { MultipleTranslations = 3, AutoLocalization = 1 },
                    TagVerifierSettings = new TagVerifierSettings { CheckForAddedTags = false, DeletedTagsErrorLevel = Severity.Error }
                }
            };
            // Only the download path of this project answers; anything else returns 404 with an
            // empty object.
            using (var server = new FakeServer(r => r.Path.StartsWith("/studio-bff/v1/projects/" + id + "/download")
                ? new FakeServer.Answer { Body = JsonConvert.SerializeObject(cloudProject) }
                : new FakeServer.Answer { Status = 404, Body = "{}" }))
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                var container = new SimpleInjectorContainerWrapper();
                new PlatformModule().MinimumAPIFunctionality(container);
                new TelemetryModule(true).MinimumAPIFunctionality(container);
                // The exception handling service is mocked.
                container.Register(() => new Mock<IExceptionHandlingService>().Object);
                new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
                new Garletor.ProjectApi.Implementation.ProjectImplementationModule().Initialize(container);
                new LanguageCloudModule().Initialize(container);
                var account = container.GetInstance<IApiContext>();
                account.UrlGlobalApi = server.Url;
                // The regional address is held without the trailing slash, like in the provider
                // tests.
                account.UrlRegionalApi = server.Url.TrimEnd('/');
                account.AccessToken = "tok";
                account.HasAccountLoggedIn = true;
                // The user's settings (where cloud projects go), kept in memory.
                if (!GlobalServices.Context.TryGetService(out IUserSettingsService _))
                {
                    GlobalServices.Context.RegisterService(Mock.Of<IUserSettingsService>(u => u.UserSettings == SettingsUtil.CreateSettingsBundle()));
                }
                // Downloaded projects go into the temporary API's data folder.
                CommonPaths.RecentCloudProjectsLocation = api.DataFolder;
                var provider = api.Open();
                // The integrator works on a project management service whose projects provider is
                // the opened temporary one.
                var integrator = container.GetInstance<ILanguageCloudProjectIntegratorBuilder>()
                    .Build(Mock.Of<IProjectManagementService>(s => s.ProjectsProvider == provider));
                var operation = new DownloadCloudProjectOperation(new InCloudProjectSpecification(), container.GetInstance<IEventAggregator>(),
                    container.GetInstance<IApiClientBuilder>().BuildDefault<IStudioBFFService, StudioBFFService>(), integrator,
                    new CloudExceptionParser(NullLogger.Instance), Mock.Of<IDownloadProjectNotifier>());

                // The command receives a mocked project carrying only the cloud id and the name,
                // along with an empty argument list.
                var result = operation.Execute(Mock.Of<IProject>(p => p.Guid == Guid.Parse(id) && p.Name == "Manual/part 1"), "DownloadCloudProject", new object[0]);

                // On failure, the assertion message shows the exception held in the result.
                Assert.True(result.IsSuccesful, (result.Result as Exception)?.ToString());
                var project = provider.GetProject(Guid.Parse(id));
                // "Manual/part 1" is stored with its slash removed.
                Assert.Equal("Manualpart 1", project.Name);
                // The project is stored locally, yet it is still marked as a cloud project.
                Assert.False(project.IsCloudBased);
                Assert.True(project.IsLCProject);
                Assert.Equal("acc-1", project.AccountId);
                // The analysis bands' minimum values come out as 50, 75, 85 and 95.
                Assert.Equal(new[] { 50, 75, 85, 95 }, project.AnalysisBands.Select(b => b.MinimumMatchValue));
                var file = project.GetProjectFiles(new Garletor.Core.Globalization.Language("de-DE")).Single();
                Assert.Equal(Guid.Parse(target), file.Guid);
                var manualTask = project.ManualTasks.Single();
                // The first GUID of the task id is the cloud task's id.
                Assert.Equal(Guid.Parse(task), manualTask.Id.ToGuidArray()[0]);
                Assert.Equal(file.Guid, manualTask.Files.Single().ProjectFile.Guid);
                Assert.True(manualTask.IsLocallyExecutable);
                // A multiple translations value of 3 becomes the penalty in the TM settings group.
                Assert.Equal(3, project.Settings.GetSettingsGroup<TranslationMemorySettings>().MultipleTranslationsPenalty.Value);
                Assert.False(project.Settings.GetSettingsGroup("SettingsTagVerifier").GetSetting<bool>("CheckForAddedTags").Value);

                // A second download updates the same project.
                Assert.True(operation.Execute(Mock.Of<IProject>(p => p.Guid == Guid.Parse(id) && p.Name == "Manual/part 1"), "DownloadCloudProject", new object[0]).IsSuccesful);
                // After the second run, only one active project has this id.
                Assert.Single(provider.ActiveProjects, p => p.Guid == Guid.Parse(id));
            }
        }
    }
}
