/*
 * Drives the language cloud module's task features against an in-process fake server that answers
 * each request by its path and records every request, so each test can check both local project
 * state and what was sent to the cloud. CloudTaskServer serves one project with one source file,
 * one target file and one translation task, keyed by the random ids of a CloudIds.
 * CloudTaskContainer wires the modules and signs the account in against that server.
 * AcceptedCloudTask builds on both: it downloads the project, generates the target and accepts the
 * task. Tests that need other answers wrap server.Reply and pass unmatched paths to the saved
 * earlier handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.PluginFramework;
using Garletor.Tests;
using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.ProjectSettings;
using Garletor.ProjectApi.Implementation.Specification;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Services;
using Garletor.TranslationStudio.LanguageCloud.Startup;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;
using FileRole = Garletor.ApiClientSdk.StudioBFF.Models.FileRole;
using WorkflowStage = Garletor.ApiClientSdk.StudioBFF.Models.WorkflowStage;
using ProjectSettings = Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.CompleteTask;
using Moq;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The cloud tasks (320): the task management service the language cloud module registers asks the account's BFF
    /// client, pointed at the fake back end, whether a task is the signed-in user's.
    /// </summary>
    public class CloudTasksTests
    {
        [Fact]
        public void A_task_is_the_users_when_the_cloud_gives_its_details_and_not_when_the_cloud_refuses_them()
        {
            // Only paths under task 5f1a get its details; any other path, including 6b2c's
            // task-details route, is refused with 403 and a forbidden error body.
            using (var server = new FakeServer(r => r.Path.StartsWith("/studio-bff/v1/tasks/5f1a/")
                ? new FakeServer.Answer { Body = "{\"Id\":\"5f1a\",\"Name\":\"Translation\",\"FileName\":\"a.docx\",\"Description\":\"\",\"ProjectName\":\"P\",\"TaskBasicType\":\"manual\"}" }
                : new FakeServer.Answer { Status = 403, Body = "{\"errorCode\":\"FORBIDDEN\",\"message\":\"not yours\"}" }))
            {
                var container = new SimpleInjectorContainerWrapper();
                new PlatformModule().MinimumAPIFunctionality(container);
                new TelemetryModule(true).MinimumAPIFunctionality(container);
                container.Register(() => new Mock<IExceptionHandlingService>().Object);
                new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
                new LanguageCloudModule().Initialize(container);
                // The signed-in account is pointed at the fake server before the BFF client is
                // built; the regional URL is given without the trailing slash the global one
                // keeps.
                var account = container.GetInstance<IApiContext>();
                account.UrlGlobalApi = server.Url;
                account.UrlRegionalApi = server.Url.TrimEnd('/');
                account.AccessToken = "tok";
                account.HasAccountLoggedIn = true;
                var bff = container.GetInstance<IApiClientBuilder>().BuildDefault<IStudioBFFService, StudioBFFService>();
                var tasks = container.GetInstance<ITaskManagementService>();

                // Task 5f1a's details come back, so the answer is true; 6b2c is refused with 403,
                // and the service answers false instead of throwing.
                Assert.True(tasks.IsTaskAssignedToCurrentUser("5f1a", bff).Result);
                Assert.False(tasks.IsTaskAssignedToCurrentUser("6b2c", bff).Result);
                // Shows that the false answer came from a real request to 6b2c's details endpoint.
                Assert.Contains(server.Requests, r => r.Path == "/studio-bff/v1/tasks/6b2c/task-details");
            }
        }
        [Fact]
        public void A_downloaded_tasks_target_file_is_generated_from_its_cloud_document()
        {
            // Each test makes fresh random ids, so its server routes and project GUID are its own.
            var ids = new CloudIds();
            using (var server = CloudTaskServer(ids))
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                var container = CloudTaskContainer(server, api);
                var provider = api.Open();
                var bff = container.GetInstance<IApiClientBuilder>().BuildDefault<IStudioBFFService, StudioBFFService>();
                // The integrator is built over a project management mock whose only set-up is the
                // real provider, so the downloaded project is stored in that provider.
                var integrator = container.GetInstance<ILanguageCloudProjectIntegratorBuilder>().Build(Mock.Of<IProjectManagementService>(s => s.ProjectsProvider == provider));
                // Downloads the cloud project by its id; the IProject passed is a mock carrying
                // only the GUID and name the operation needs.
                Assert.True(new DownloadCloudProjectOperation(new InCloudProjectSpecification(), container.GetInstance<IEventAggregator>(), bff, integrator,
                    new CloudExceptionParser(NullLogger.Instance), Mock.Of<IDownloadProjectNotifier>())
                    .Execute(Mock.Of<IProject>(p => p.Guid == Guid.Parse(ids.Project) && p.Name == "Tasks"), "DownloadCloudProject", new object[0]).IsSuccesful);
                var project = provider.GetProject(Guid.Parse(ids.Project));
                // Single matches the one de-DE target file that the fake cloud lists.
                var file = project.GetProjectFiles(new Garletor.Core.Globalization.Language("de-DE")).Single();

                // Fetches the target's document from the v2 bcm route, which returns ids.Bcm with
                // the translated "Hallo Welt", and the file's metadata from the v1 metadata route,
                // then writes the target file; true means a file was generated.
                bool generated = container.GetInstance<IFilesHandler>().GetTargetFileAsync(project, bff, "de-DE", file,
                    new FilesMetadataSettingsManager(project), project.ManualTasks.Single()).Result;

                Assert.True(generated);
                // Reads the generated file back through the converter to check the target text of
                // its single paragraph.
                var read = new FileToBcmConverter(file.LocalFilePath, LanguageRegistryApi.Instance.CultureMetadataManager).ConvertToBcmDocumentAndDependenciesAsync(1024).Result.Item1;
                Assert.Equal("Hallo Welt", read.Files.Single().ParagraphUnits.Single().Target.ToString());
                var metadata = project.Settings.GetSettingsGroup<LanguageCloudFilesSettings>().FilesMetadata.Single(m => m.Id == file.Guid);
                // Version 3 is what the fake metadata route reports, and the recorded original
                // document path holds ids.Bcm exactly as served.
                Assert.Equal(3, metadata.Version);
                Assert.Equal(ids.Bcm, System.IO.File.ReadAllText(metadata.OriginalBcmDocumentPath));
                // A file already there is not downloaded again.
                Assert.False(container.GetInstance<IFilesHandler>().GetTargetFileAsync(project, bff, "de-DE", file,
                    new FilesMetadataSettingsManager(project), project.ManualTasks.Single()).Result);
            }
        }

        [Fact]
        public void A_task_opened_from_its_link_is_imported_with_its_project_and_files()
        {
            var ids = new CloudIds();
            using (var server = CloudTaskServer(ids))
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                var container = CloudTaskContainer(server, api);
                var provider = api.Open();
                var bff = container.GetInstance<IApiClientBuilder>().BuildDefault<IStudioBFFService, StudioBFFService>();
                var projectManagement = Mock.Of<IProjectManagementService>(s => s.ProjectsProvider == provider);
                var jobs = new Mock<IJobService>();
                // The link names the account acc-1, the task and the project by the ids the fake
                // server knows.
                var link = new OpenTaskIdentifier("sdlproject.lctask.https://cloud/?tenant=acc-1&taskId=" + ids.Task + "&projectId=" + ids.Project);
                // The collaborators that reach the cloud or the project come from the container,
                // and the view, message and cloud services are bare mocks; the job service is a
                // Mock so the scheduled job can be verified.
                var importer = new LanguageCloudTaskImporter(link, container.GetInstance<INotificationShower>(), projectManagement,
                    container.GetInstance<IStudioWindow>(), Mock.Of<IProjectsViewService>(), container.GetInstance<IEventAggregator>(), jobs.Object,
                    Mock.Of<ILanguageCloudService>(), bff, container.GetInstance<Microsoft.Extensions.Logging.ILoggerFactory>(), Mock.Of<IMessageService>(),
                    container.GetInstance<ILanguageCloudProjectIntegratorBuilder>().Build(projectManagement), container.GetInstance<IFilesHandler>(),
                    new CloudExceptionParser(NullLogger.Instance), container.GetInstance<Garletor.Platform.Interfaces.SystemIO.IDirectory>(),
                    Mock.Of<IExceptionHandlingService>(), container.GetInstance<ILanguageCloudProjectUserDetailsUpdater>(),
                    container.GetInstance<ISourceFileHandler>(), container.GetInstance<ITelemetryService>());

                // The request log is given as the failure message, so a failed import shows which
                // routes were called.
                Assert.True(importer.ImportAsync(provider).Result, string.Join(", ", server.Requests));

                var project = provider.GetProject(Guid.Parse(ids.Project));
                var target = project.GetProjectFiles(new Garletor.Core.Globalization.Language("de-DE")).Single();
                // The target text shows that the target was generated from the cloud document
                // during the import.
                Assert.Equal("Hallo Welt", new FileToBcmConverter(target.LocalFilePath, LanguageRegistryApi.Instance.CultureMetadataManager)
                    .ConvertToBcmDocumentAndDependenciesAsync(1024).Result.Item1.Files.Single().ParagraphUnits.Single().Target.ToString());
                var source = (ILanguageFile)project.GetProjectFiles(new Garletor.Core.Globalization.Language("en-US")).Single();
                // The source's first revision holds the bytes served on the /studio-bff/v1/files/
                // route for the source id, so the original file was downloaded too.
                Assert.Equal("native", System.IO.File.ReadAllText(source.Revisions.First().LocalFilePath));
                // The import schedules a user-details job.
                jobs.Verify(j => j.ScheduleJob(It.IsAny<UserDetailsJobRequest>()));
            }
        }

        [Fact]
        public void Completing_an_accepted_task_uploads_its_target_and_completes_it_in_the_cloud_and_locally()
        {
            var ids = new CloudIds();
            using (var server = CloudTaskServer(ids))
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                // With upload status 200, the upload route answers with metadata at version 4.
                var (worker, project) = AcceptedCloudTask(server, api, ids, upload: 200);

                // Runs over all manual tasks and all de-DE files; the mocked input picks the
                // outcome "approved".
                worker.ExecuteAsync(project, project.ManualTasks.ToArray(), project.GetProjectFiles(new Garletor.Core.Globalization.Language("de-DE"))).Wait();

                // Single asserts that exactly one request went under the project's tasks route,
                // and that request is the upload.
                var upload = server.Requests.Single(r => r.Path.StartsWith("/studio-bff/v1/projects/" + ids.Project + "/tasks/"));
                // The bilingual file goes up with the version it was made from and its statistics: one segment translated.
                Assert.Contains("{\"currentMetadata\":{\"version\":3,", upload.Body);
                Assert.Contains("\"details\":[{\"confirmationLevel\":2,", upload.Body);
                // Completion reaches the cloud as one PUT to the task state route carrying the
                // chosen outcome.
                var state = server.Requests.Single(r => r.Path.StartsWith("/studio-bff/v1/tasks/state"));
                Assert.Equal("PUT", state.Method);
                Assert.Contains("approved", state.Body);
                Assert.True(project.ManualTasks.Single().Files.Single().IsComplete);
                // The local metadata takes version 4 from the upload's answer, one above the
                // downloaded 3.
                Assert.Equal(4, project.Settings.GetSettingsGroup<LanguageCloudFilesSettings>().FilesMetadata.Single().Version);
            }
        }

        [Fact]
        public void A_task_whose_upload_the_cloud_refuses_is_neither_completed_in_the_cloud_nor_locally()
        {
            var ids = new CloudIds();
            using (var server = CloudTaskServer(ids))
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                // A 500 on the upload route makes the upload fail with an INTERNAL error body.
                var (worker, project) = AcceptedCloudTask(server, api, ids, upload: 500);

                worker.ExecuteAsync(project, project.ManualTasks.ToArray(), project.GetProjectFiles(new Garletor.Core.Globalization.Language("de-DE"))).Wait();

                Assert.Contains(server.Requests, r => r.Path.StartsWith("/studio-bff/v1/projects/" + ids.Project + "/tasks/"));
                // No task state request is sent, so a failed upload stops the completion before
                // the cloud is told.
                Assert.DoesNotContain(server.Requests, r => r.Path.StartsWith("/studio-bff/v1/tasks/state"));
                // The local task file also stays incomplete.
                Assert.False(project.ManualTasks.Single().Files.Single().IsComplete);
            }
        }

        [Fact]
        public void The_bilingual_file_upload_sends_a_projects_target_for_its_task_and_reports_a_refused_upload()
        {
            var ids = new CloudIds();
            using (var server = CloudTaskServer(ids))
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                // Only the project is needed; the worker is discarded.
                var (_, project) = AcceptedCloudTask(server, api, ids, upload: 200);
                var files = project.GetProjectFiles(new Garletor.Core.Globalization.Language("de-DE")).Cast<ITranslatableFile>().ToList();

                // Runs the upload operation by name through the cloud operation factory that
                // AcceptedCloudTask installed, for the task id given as argument.
                Assert.True(project.ExecuteOperation("UploadGarletorXliffToLanguageCloudOperation", files, "5f1a").IsSuccesful);

                // The target's document goes up for the task named, from the version it was downloaded as.
                var upload = server.Requests.Single(r => r.Path.StartsWith("/studio-bff/v1/projects/" + ids.Project + "/tasks/5f1a/files/bcm/" + files.Single().Guid + "?"));
                Assert.Contains("{\"currentMetadata\":{\"version\":3,", upload.Body);
                // As with completion, the stored version goes from 3 to the 4 in the upload's
                // answer.
                Assert.Equal(4, project.Settings.GetSettingsGroup<LanguageCloudFilesSettings>().FilesMetadata.Single().Version);

                // The saved reply still answers every path except the project's task routes, which
                // now return 500.
                var cloud = server.Reply;
                server.Reply = r => r.Path.StartsWith("/studio-bff/v1/projects/" + ids.Project + "/tasks/") ? new FakeServer.Answer { Status = 500, Body = "{\"errorCode\":\"INTERNAL\",\"message\":\"no\"}" } : cloud(r);
                // The same upload is now refused and the operation reports it as unsuccessful.
                Assert.False(project.ExecuteOperation("UploadGarletorXliffToLanguageCloudOperation", files, "5f1a").IsSuccesful);
            }
        }

        [Fact]
        public void A_bilingual_file_upload_the_cloud_refuses_as_a_conflict_on_every_try_is_reported()
        {
            var ids = new CloudIds();
            using (var server = CloudTaskServer(ids))
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                var (_, project) = AcceptedCloudTask(server, api, ids, upload: 200);
                var files = project.GetProjectFiles(new Garletor.Core.Globalization.Language("de-DE")).Cast<ITranslatableFile>().ToList();
                var cloud = server.Reply;
                // Every upload try gets 409 with a concurrency error body, while all other routes
                // keep the cloud's answers.
                server.Reply = r => r.Path.StartsWith("/studio-bff/v1/projects/" + ids.Project + "/tasks/") ? new FakeServer.Answer { Status = 409, Body = "{\"errorCode\":\"BCM_UPDATE_CONCURRENCY_ERROR\",\"message\":\"newer\"}" } : cloud(r);

                // The operation returns unsuccessful only after its retries are used up.
                Assert.False(project.ExecuteOperation("UploadGarletorXliffToLanguageCloudOperation", files, "5f1a").IsSuccesful);
                // Three tries, then the conflict is reported.
                Assert.Equal(3, server.Requests.Count(r => r.Path.StartsWith("/studio-bff/v1/projects/" + ids.Project + "/tasks/5f1a/files/bcm/")));
            }
        }

        /// <summary>
        /// The refresh and the sync of a downloaded cloud project, as the language cloud's operations run them, tell the
        /// files view once the project is brought up to date from the cloud (on the window's thread: the WPF dispatcher,
        /// which Mono lacks, is the test's, running what it is given).
        /// </summary>
        [Fact]
        public void Refreshing_or_syncing_a_cloud_project_tells_the_files_view_once_the_project_is_up_to_date()
        {
            var ids = new CloudIds();
            using (var server = CloudTaskServer(ids))
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                // The concrete provider is needed so its ProjectOperationFactory can be set below.
                var provider = (Garletor.ProjectApi.Implementation.ProjectsProvider)api.Open();
                IProjectManagementService projects = Mock.Of<IProjectManagementService>(s => s.ProjectsProvider == provider);
                var window = new Mock<IServiceContext>();
                // The window's service context hands out the same project management mock through
                // TryGetService.
                window.Setup(c => c.TryGetService(out projects)).Returns(true);
                var dispatcher = new Mock<Garletor.Desktop.Platform.DispatcherWrapper.IApplicationDispatcher>();
                // BeginInvoke runs its action at once on the calling thread, so work sent to the
                // dispatcher is done before the operation returns.
                dispatcher.Setup(d => d.BeginInvoke(It.IsAny<Action>())).Callback<Action>(action => action());
                var container = CloudTaskContainer(server, api, c =>
                {
                    // Reads the wrapped SimpleInjector container through the private _container
                    // field to switch its AllowOverridingRegistrations option.
                    var options = ((SimpleInjector.Container)c.GetType().GetField("_container", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(c)).Options;
                    // Overriding is allowed only while the window is registered, because
                    // CloudTaskContainer already registered a window; it is switched off again so
                    // the remaining registrations must be new.
                    options.AllowOverridingRegistrations = true;
                    c.Register(() => Mock.Of<IStudioWindow>(w => w.ServiceContext == window.Object));
                    options.AllowOverridingRegistrations = false;
                    c.Register(() => dispatcher.Object);
                    c.Register(() => projects);
                    c.Register(() => Mock.Of<Garletor.TranslationStudio.Api.Editor.IEditorService>());
                    c.Register<Garletor.TranslationStudio.Common.Files.Preview.IBilingualDocumentFactory, Garletor.TranslationStudio.Common.Files.Preview.BilingualDocumentFactory>();
                    c.Register<Garletor.TranslationStudio.Common.Interfaces.IFileVersionsHandlerBuilder, Garletor.TranslationStudio.Common.Files.FileVersionsHandlerBuilder>();
                });
                // The selected tenant acc-1 matches the AccountId of the fake cloud project.
                container.GetInstance<IApiContext>().SelectedTenantId = "acc-1";
                // Gives projects the cloud operations, so ExecuteOperation can reach the refresh
                // and sync operations by name.
                provider.ProjectOperationFactory = new Garletor.ProjectApi.Implementation.Operations.ProjectOperationFactory(new CloudOperationComposite(container.GetInstance<ICloudProjectOperationProvider>()));
                var bff = container.GetInstance<IApiClientBuilder>().BuildDefault<IStudioBFFService, StudioBFFService>();
                Assert.True(new DownloadCloudProjectOperation(new InCloudProjectSpecification(), container.GetInstance<IEventAggregator>(), bff,
                    container.GetInstance<ILanguageCloudProjectIntegratorBuilder>().Build(projects), new CloudExceptionParser(NullLogger.Instance), Mock.Of<IDownloadProjectNotifier>())
                    .Execute(Mock.Of<IProject>(p => p.Guid == Guid.Parse(ids.Project) && p.Name == "Tasks"), "DownloadCloudProject", new object[0]).IsSuccesful);
                var project = provider.GetProject(Guid.Parse(ids.Project));
                // The cloud's sync answer: the project as downloaded, with its (no) language directions.
                var synced = Newtonsoft.Json.Linq.JObject.Parse(server.Reply(new FakeServer.Request { Path = "/studio-bff/v1/projects/" + ids.Project + "/download" }).Body);
                synced["languageDirections"] = new Newtonsoft.Json.Linq.JArray();
                var cloud = server.Reply;
                // Only the sync route is overridden; every other path still gets the earlier
                // answers.
                server.Reply = r => r.Path.StartsWith("/studio-bff/v1/projects/" + ids.Project + "/sync") ? new FakeServer.Answer { Body = synced.ToString() } : cloud(r);
                var refreshed = 0;
                // Counts CloudProjectRefreshedEvent publications on the container's event
                // aggregator.
                container.GetInstance<IEventAggregator>().GetEvent<Garletor.TranslationStudio.Api.ProjectManagement.Events.CloudProjectRefreshedEvent>().Subscribe(e => refreshed++);

                Assert.True(project.ExecuteOperation("RefreshProjectOperation").IsSuccesful);
                // Each operation publishes the event exactly once, so the count goes from 0 to 1
                // and then to 2.
                Assert.Equal(1, refreshed);
                Assert.True(project.ExecuteOperation("SyncCloudProjectOperation").IsSuccesful);
                Assert.Equal(2, refreshed);
            }
        }

        /// <summary>
        /// A downloaded cloud project whose task is accepted and whose target was generated, with the cloud operations
        /// the project composer gives it, and the complete-task worker as the module registers it; the outcome dialog (WPF, not
        /// under Mono) gives "approved"; the cloud answers the upload with the given status.
        /// </summary>
        private static (ICompleteTaskWorker, IProject) AcceptedCloudTask(FakeServer server, Garletor.ProjectApi.Tests.ProjectApi api, CloudIds ids, int upload)
        {
            // The saved reply still serves the download, document and file routes that this
            // handler does not match.
            var cloud = server.Reply;
            // Any task-details path gets a manual task's details. The project's task routes get
            // the given status, with version 4 metadata on 200 and an INTERNAL error for any other
            // status. Regions answer an empty list, and task state answers one succeeded item.
            server.Reply = r => r.Path.Contains("/task-details") ? new FakeServer.Answer { Body = "{\"Id\":\"t\",\"Name\":\"Translation\",\"FileName\":\"a.docx\",\"Description\":\"\",\"ProjectName\":\"Tasks\",\"TaskBasicType\":\"manual\"}" }
                : r.Path.StartsWith("/studio-bff/v1/projects/" + ids.Project + "/tasks/") ? new FakeServer.Answer { Status = upload, Body = upload == 200 ? "{\"version\":4,\"origin\":\"MideLix\",\"timestamp\":\"2026-01-02T00:00:00.000Z\",\"dependencyFiles\":[]}" : "{\"errorCode\":\"INTERNAL\",\"message\":\"no\"}" }
                : r.Path.StartsWith("/global/v1/regions") ? new FakeServer.Answer { Body = "{\"regions\":[]}" }
                : r.Path.StartsWith("/studio-bff/v1/tasks/state") ? new FakeServer.Answer { Body = "{\"items\":[{\"id\":\"t\",\"succeded\":true}],\"itemsCount\":1}" }
                : cloud(r);
            // The input collector sets the outcome to "approved" with a comment and returns true,
            // so the worker proceeds without showing a dialog.
            var input = new Mock<ICompleteTaskUserInput>();
            input.Setup(i => i.CollectInputAsync(It.IsAny<IStudioBFFService>(), It.IsAny<IManualTask>(), It.IsAny<ISelectedOutcome>()))
                .Callback<IStudioBFFService, IManualTask, ISelectedOutcome>((b, t, o) => { o.Outcome = "approved"; o.Comment = "done"; })
                .Returns(System.Threading.Tasks.Task.FromResult(true));
            var container = CloudTaskContainer(server, api, c =>
            {
                var options = ((SimpleInjector.Container)c.GetType().GetField("_container", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(c)).Options;
                // Overriding is switched on only while the input collector is registered, since it
                // replaces an earlier registration.
                options.AllowOverridingRegistrations = true;
                c.Register(() => input.Object);
                options.AllowOverridingRegistrations = false;
                // The editor reports that closing all documents succeeded.
                c.Register(() => Mock.Of<Garletor.TranslationStudio.Api.Editor.IEditorService>(e => e.CloseAllDocuments(It.IsAny<Predicate<Garletor.TranslationStudio.Api.Editor.IDocument>>(), It.IsAny<bool>(), It.IsAny<bool>()) == true));
                // DefaultValue.Mock makes unset members return mocks instead of null.
                c.Register(() => new Mock<IProjectManagementService> { DefaultValue = DefaultValue.Mock }.Object);
                c.Register(() => Mock.Of<Garletor.Desktop.Platform.DispatcherWrapper.IApplicationDispatcher>());
                c.Register<Garletor.TranslationStudio.Common.Files.Preview.IBilingualDocumentFactory, Garletor.TranslationStudio.Common.Files.Preview.BilingualDocumentFactory>();
                c.Register<Garletor.TranslationStudio.Common.Interfaces.IFileVersionsHandlerBuilder, Garletor.TranslationStudio.Common.Files.FileVersionsHandlerBuilder>();
            });
            var provider = (Garletor.ProjectApi.Implementation.ProjectsProvider)api.Open();
            // Installs the cloud operations on the provider, as in the refresh test, so operations
            // can be run by name.
            provider.ProjectOperationFactory = new Garletor.ProjectApi.Implementation.Operations.ProjectOperationFactory(new CloudOperationComposite(container.GetInstance<ICloudProjectOperationProvider>()));
            var bff = container.GetInstance<IApiClientBuilder>().BuildDefault<IStudioBFFService, StudioBFFService>();
            var integrator = container.GetInstance<ILanguageCloudProjectIntegratorBuilder>().Build(Mock.Of<IProjectManagementService>(s => s.ProjectsProvider == provider));
            Assert.True(new DownloadCloudProjectOperation(new InCloudProjectSpecification(), container.GetInstance<IEventAggregator>(), bff, integrator,
                new CloudExceptionParser(NullLogger.Instance), Mock.Of<IDownloadProjectNotifier>())
                .Execute(Mock.Of<IProject>(p => p.Guid == Guid.Parse(ids.Project) && p.Name == "Tasks"), "DownloadCloudProject", new object[0]).IsSuccesful);
            var project = provider.GetProject(Guid.Parse(ids.Project));
            var task = project.ManualTasks.Single();
            // The target must be generated before completion, and this also checks that generation
            // succeeded.
            Assert.True(container.GetInstance<IFilesHandler>().GetTargetFileAsync(project, bff, "de-DE", task.Files.Single().ProjectFile,
                new FilesMetadataSettingsManager(project), task).Result);
            // Marks the task Accepted locally, the state that all the completion and upload tests
            // start from.
            task.UpdateTaskStatus(Garletor.ProjectApi.TaskStatus.Accepted);
            // The worker is resolved after the override, from the same container, so it uses the
            // mocked input.
            return (container.GetInstance<ICompleteTaskWorker>(), project);
        }

        /// <summary>
        /// Each instance makes new GUID strings for the project, source, target and task. Bcm is a
        /// serialized one-paragraph document whose target "Hallo Welt" is Translated. SourceBcm is
        /// built with null text and Unspecified confirmation.
        /// </summary>
        private sealed class CloudIds
        {
            public string Project { get; } = Guid.NewGuid().ToString();
            public string Source { get; } = Guid.NewGuid().ToString();
            public string Target { get; } = Guid.NewGuid().ToString();
            public string Task { get; } = Guid.NewGuid().ToString();
            public string Bcm { get; } = BcmConverterTests.CreateDocument("Hallo Welt", Garletor.Core.Globalization.ConfirmationLevel.Translated).SerializeToString();
            public string SourceBcm { get; } = BcmConverterTests.CreateDocument(null, Garletor.Core.Globalization.ConfirmationLevel.Unspecified).SerializeToString();
        }

        /// <summary>
        /// The cloud of a project with a file and a translation task on it: the project, the target's and the source's
        /// documents and their metadata, no dependency files, and the source's original.
        /// </summary>
        private static FakeServer CloudTaskServer(CloudIds ids)
        {
            // The target file and the task's only file share ids.Target, which ties the task to
            // that file; the project is served as JSON on the download route.
            var cloudProject = new ProjectModelDownload
            {
                Id = ids.Project, Name = "Tasks", Description = "The manual", SourceLanguage = "en-US", TargetLanguages = { "de-DE" },
                AccountId = "acc-1", CreatedBy = "ann", CreatedAtDateTime = "2026-01-01T00:00:00Z", DueDateTime = "2026-02-01T00:00:00Z",
                Location = "folder-7", FileAnalytics = new FileAnalytics(), Customer = new Customer { Id = "c1", Name = "Acme" },
                SourceFiles = new List<DownloadProjectFile> { new DownloadProjectFile { Id = ids.Source, Name = "a.docx", Path = "", Role = FileRole.Translatable, LanguageCode = "en-US" } },
                TargetFiles = new List<DownloadProjectFile> { new DownloadProjectFile { Id = ids.Target, Name = "a.docx", Path = "", Role = FileRole.Translatable, LanguageCode = "de-DE" } },
                Tasks = new List<TaskDownloadModel>
                {
                    new TaskDownloadModel
                    {
                        // The task is Assigned and locally executable, with one de-DE file.
                        Id = ids.Task, Status = FileTaskStatus.Assigned, Type = "translation", AssignedTo = "ann", DueDateTime = "2026-01-20T00:00:00Z",
                        Files = new List<DownloadProjectLightFile> { new DownloadProjectLightFile { Id = ids.Target, Name = "a.docx", LanguageCode = "de-DE" } },
                        TaskDetails = new TaskDetailsModel { TaskName = "Translation", TaskSystemKey = "translation", TaskStudioType = WorkflowStage.Translation, IsLocallyExecutable = true }
                    }
                },
                ProjectSettings = new ProjectSettings { StandardPenaltySettings = new StandardPenaltySettings(), TagVerifierSettings = new TagVerifierSettings() }
            };
            // Routes are tried in order and the first match answers. The target and source
            // documents are served on v2 routes and their metadata on a v1 route. Dependency files
            // come as a multipart body with only a closing boundary, so there are no parts. The
            // source's original is matched by exact path as raw bytes, and any other path gets
            // 404.
            return new FakeServer(r =>
                r.Path.StartsWith("/studio-bff/v1/projects/" + ids.Project + "/download") ? new FakeServer.Answer { Body = JsonConvert.SerializeObject(cloudProject) }
                : r.Path.StartsWith("/studio-bff/v2/projects/" + ids.Project + "/files/bcm/" + ids.Target) ? new FakeServer.Answer { Body = ids.Bcm }
                : r.Path.StartsWith("/studio-bff/v2/projects/" + ids.Project + "/files/bcm/" + ids.Source) ? new FakeServer.Answer { Body = ids.SourceBcm }
                : r.Path.StartsWith("/studio-bff/v1/projects/" + ids.Project + "/files/bcm/metadata") ? new FakeServer.Answer { Body = "{\"items\":[{\"version\":3,\"origin\":\"cloud\",\"timestamp\":\"2026-01-01T00:00:00.000Z\",\"dependencyFiles\":[]}],\"itemsCount\":1}" }
                : r.Path.Contains("/dependencyFiles") ? new FakeServer.Answer { ContentType = "multipart/mixed; boundary=b1", Body = "--b1--\r\n" }
                : r.Path == "/studio-bff/v1/files/" + ids.Source ? new FakeServer.Answer { ContentType = "application/octet-stream", Body = "native" }
                : new FakeServer.Answer { Status = 404, Body = "{}" });
        }

        /// <summary>
        /// The modules of the cloud tasks, signed in to the fake cloud; the window and the file opener are not made here.
        /// </summary>
        private static SimpleInjectorContainerWrapper CloudTaskContainer(FakeServer server, Garletor.ProjectApi.Tests.ProjectApi api, Action<SimpleInjectorContainerWrapper> register = null)
        {
            // The plugin registry is a static default, so each call replaces it for the whole test
            // process.
            PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            container.Register(() => new Mock<IExceptionHandlingService>().Object);
            // DefaultValue.Mock makes the window's unset members return mocks, not null.
            container.Register(() => new Mock<IStudioWindow> { DefaultValue = DefaultValue.Mock }.Object);
            container.Register(() => new Mock<Garletor.TranslationStudio.Api.Common.ITranslatableFileOpener>().Object);
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            new Garletor.ProjectApi.Implementation.ProjectImplementationModule().Initialize(container);
            new LanguageCloudModule().Initialize(container);
            // The caller's registrations run after all modules, so they can replace module
            // registrations, and before the account is signed in.
            register?.Invoke(container);
            // Signs the account in against the fake server: global and regional URLs, a token, and
            // the logged-in flag.
            var account = container.GetInstance<IApiContext>();
            account.UrlGlobalApi = server.Url;
            account.UrlRegionalApi = server.Url.TrimEnd('/');
            account.AccessToken = "tok";
            account.HasAccountLoggedIn = true;
            // GlobalServices is process-wide, so user settings are registered only by the first
            // test that gets here.
            if (!GlobalServices.Context.TryGetService(out IUserSettingsService _))
            {
                GlobalServices.Context.RegisterService(Mock.Of<IUserSettingsService>(u => u.UserSettings == SettingsUtil.CreateSettingsBundle()));
            }
            // Cloud projects are placed under the test project API's data folder.
            CommonPaths.RecentCloudProjectsLocation = api.DataFolder;
            return container;
        }
    }
}
