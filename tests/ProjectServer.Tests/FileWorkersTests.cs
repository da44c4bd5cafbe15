/*
 * Runs the force check-in worker, the check-out job and the phase change operation against a
 * published project on a test server, then checks the requests that server recorded. Each test
 * builds its own server from a request handler that answers only the paths it needs and returns
 * 404 for the rest. The check-in condition test uses mocks only: no server and no project on disk.
 * Jobs builds a job service that runs each scheduled job inside ScheduleJob and reports the
 * outcome through the returned job's status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Tests;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.ProjectServerPlugin.Actions.Conditions;
using Garletor.TranslationStudio.ProjectServerPlugin.Helpers;
using Moq;
using Xunit;

namespace ProjectServer.Tests
{
    /// <summary>
    /// The file workers the force check-in, check-in and check-out actions run, on a published project of a project
    /// server on 127.0.0.1, and the check-in action's condition.
    /// </summary>
    public class FileWorkersTests
    {
        [Fact]
        public void A_file_checked_out_to_another_user_is_force_checked_in_after_a_synchronization()
        {
            var container = ServerProjectsTests.Container();
            using (var api = new ProjectApi())
            using (var server = ServerProjectsTests.Server(request =>
            {
                if (request.Path == "/api/resource-management/v2/health")
                {
                    return ServerProjectsTests.Health;
                }
                if (request.Path.StartsWith("/api/management/v2/permissions/resource?"))
                {
                    // The permissions query is answered with a one-item list holding
                    // PROJ.undocheckout.
                    return (200, "[\"PROJ.undocheckout\"]");
                }
                if (request.Path.Contains("/syncPackageInfo"))
                {
                    // Any path containing /syncPackageInfo gets a body with Validity 0.
                    return (200, "{\"Validity\":0}");
                }
                // Of the remaining requests only DELETE succeeds, so the force check-in must
                // arrive as a DELETE to get 200; a POST would get 404.
                return request.Method == "DELETE" ? (200, "") : (404, "");
            }))
            {
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var provider = (ProjectsProvider)api.Open();
                provider.ProjectOperationFactory = new ProjectOperationFactory(new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()));
                var project = provider.CreateNewProject(api.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var file = project.AddTranslatableFile(api.WriteFile("intro.txt", "Hello"), "docs");
                project.ExecuteOperation("PreparePublishProjectOperation", new Uri("ps." + server.Url), "/Org");
                project.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.Server.PublishProjectOperationSettings>().PublicationStatus.Value = PublicationStatus.Succeeded;
                // The file is checked out to "bob", a name other than the signed-in user's, so
                // CheckedOutToAnotherUser is true.
                file.Settings.GetSettingsGroup<LanguageFileServerStateSettings>().CheckedOutTo.Value = "bob";
                Assert.True(file.CheckedOutToAnotherUser);

                // EnsureUserLoggedOn returns LoggedOn for this project when its second argument is
                // true, whatever string it gets as its third.
                var serverProjectService = Mock.Of<IServerProjectService>(s => s.EnsureUserLoggedOn(project, true, It.IsAny<string>()) == LogonStatus.LoggedOn);
                var messages = new Mock<IMessageService>();
                // Because the worker gets Jobs(), its jobs finish before Execute returns, so the
                // requests can be checked right after.
                new ForceCheckInWorker(Jobs(), serverProjectService, Mock.Of<IEditorService>(), Mock.Of<IExceptionHandlingService>(), messages.Object)
                    .Execute(project, file);

                // Any error the worker reports through ShowError fails the test.
                messages.Verify(m => m.ShowError(It.IsAny<string>()), Times.Never);
                // The test only checks that a sync request was made; it does not check where it
                // falls relative to the DELETE.
                Assert.Contains(server.Requests, r => r.Path.StartsWith("/api/projectserver/v2/projects/" + project.Guid + "/syncPackageInfo"));
                // Exactly one DELETE must have been sent; Single throws on none or more than one.
                var forced = server.Requests.Single(r => r.Method == "DELETE");
                Assert.Equal("/api/projectserver/v2/projects/" + project.Guid + "/files/" + file.Guid + "/forcecheckin", forced.Path);
                Assert.False(file.CheckedOut);
            }
        }

        [Fact]
        public void A_file_is_checked_out_to_the_user_by_the_check_out_job()
        {
            var container = ServerProjectsTests.Container();
            using (var api = new ProjectApi())
            using (var server = ServerProjectsTests.Server(request =>
                request.Path == "/api/resource-management/v2/health" ? ServerProjectsTests.Health : request.Method == "POST" ? (200, "") : (404, "")))
            {
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var provider = (ProjectsProvider)api.Open();
                provider.ProjectOperationFactory = new ProjectOperationFactory(new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()));
                var project = provider.CreateNewProject(api.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var file = project.AddTranslatableFile(api.WriteFile("intro.txt", "Hello"), "docs");
                project.ExecuteOperation("PreparePublishProjectOperation", new Uri("ps." + server.Url), "/Org");
                project.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.Server.PublishProjectOperationSettings>().PublicationStatus.Value = PublicationStatus.Succeeded;
                Assert.False(file.CheckedOut);

                // The file is passed as the only file to check out, with an empty second array,
                // and the job runs synchronously.
                new CheckOutJobRequest(project, new IProjectFile[] { file }, new IProjectFile[0]).Execute(Mock.Of<IJobExecutionContext>());

                var checkOut = server.Requests.Single(r => r.Path == "/api/projectserver/v2/projects/" + project.Guid + "/files/externalcheckout");
                Assert.Contains(file.Guid.ToString(), checkOut.Body);
                // After the external check-out the file reads as checked out to the signed-in
                // user.
                Assert.True(file.CheckedOutToMe);
            }
        }

        [Fact]
        public void A_files_phase_is_changed_on_the_server_to_the_phase_of_that_name()
        {
            var container = ServerProjectsTests.Container();
            using (var api = new ProjectApi())
            using (var server = ServerProjectsTests.Server(request =>
            {
                if (request.Path == "/api/resource-management/v2/health")
                {
                    return ServerProjectsTests.Health;
                }
                if (request.Path.StartsWith("/api/projectserver/v2/phases/"))
                {
                    // The phases list maps Translation to id 1 and Review to id 2.
                    return (200, "[{\"ProjectPhaseId\":1,\"Name\":\"Translation\"},{\"ProjectPhaseId\":2,\"Name\":\"Review\"}]");
                }
                return request.Method == "POST" ? (200, "") : (404, "");
            }))
            {
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var provider = (ProjectsProvider)api.Open();
                provider.ProjectOperationFactory = new ProjectOperationFactory(new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()));
                var project = provider.CreateNewProject(api.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var file = project.AddTranslatableFile(api.WriteFile("intro.txt", "Hello"), "docs");
                project.ExecuteOperation("PreparePublishProjectOperation", new Uri("ps." + server.Url), "/Org");
                project.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.Server.PublishProjectOperationSettings>().PublicationStatus.Value = PublicationStatus.Succeeded;

                // The name is given in lowercase, "review", yet the request must carry phaseId 2.
                // This means the name is matched to "Review" regardless of case. "Done" is the
                // comment that must appear in the body.
                Assert.True(project.ExecuteOperation("ChangeCurrentPhaseOperation", "review", new IProjectFile[] { file }, "Done").IsSuccesful);

                var change = server.Requests.Single(r => r.Path == "/api/projectserver/v2/projects/" + project.Guid + "/changephase");
                Assert.Contains(file.Guid.ToString(), change.Body);
                // (?i) makes the key match in any case, and \s* allows whitespace after the colon.
                Assert.Matches("(?i)\"phaseId\":\\s*2", change.Body);
                Assert.Contains("Done", change.Body);
            }
        }

        [Fact]
        public void Only_modified_files_checked_out_to_the_user_or_corrupted_files_can_be_checked_in()
        {
            var container = ServerProjectsTests.Container();
            // The project management service is a bare mock, so only the file given to CanCheckIn
            // decides the result.
            var condition = new SelectedCheckInFileCondition(Mock.Of<IProjectManagementService>(), container.GetInstance<IEventAggregator>());
            // The project allows CheckInFilesOperation, so a false result comes from the file's
            // own state.
            var project = Mock.Of<IProject>(p => p.AllowsOperation("CheckInFilesOperation"));
            // One flag sets both CheckedOut and CheckedOutToMe, so a file is either checked out to
            // the user or not checked out at all.
            IProjectFile File(LocalFileState state, bool checkedOutToMe) =>
                Mock.Of<IProjectFile>(f => f.Project == project && f.LocalFileState == state && f.CheckedOut == checkedOutToMe && f.CheckedOutToMe == checkedOutToMe);

            // Modified and checked out to the user: can be checked in.
            Assert.True(condition.CanCheckIn(File(LocalFileState.Modified, true)));
            // Checked out to the user but up to date: cannot be checked in, since there is nothing
            // changed.
            Assert.False(condition.CanCheckIn(File(LocalFileState.UpToDate, true)));
            // Modified but not checked out: cannot be checked in.
            Assert.False(condition.CanCheckIn(File(LocalFileState.Modified, false)));
            // Corrupted files can be checked in even when not checked out.
            Assert.True(condition.CanCheckIn(File(LocalFileState.Corrupted, false)));
        }

        /// <summary>
        /// A job service that runs each job at once, as the program's does for the workers' jobs.
        /// </summary>
        internal static IJobService Jobs()
        {
            // Every ScheduleJob call, whatever the request, gets its own mock job.
            var jobs = new Mock<IJobService>();
            jobs.Setup(s => s.ScheduleJob(It.IsAny<IJobRequest>())).Returns((IJobRequest request) =>
            {
                var job = new Mock<IJob>();
                try
                {
                    // Runs the request synchronously on a mocked context before ScheduleJob
                    // returns.
                    request.Execute(Mock.Of<IJobExecutionContext>());
                    job.Setup(j => j.Status).Returns(JobStatus.Completed);
                }
                catch (Exception e)
                {
                    // An exception is not rethrown: the job reports Failed and carries the
                    // exception, and the caller reads it from the returned job.
                    job.Setup(j => j.Status).Returns(JobStatus.Failed);
                    job.Setup(j => j.Exception).Returns(e);
                }
                return job.Object;
            });
            return jobs.Object;
        }
    }
}
