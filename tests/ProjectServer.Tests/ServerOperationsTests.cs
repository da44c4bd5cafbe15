/*
 * Runs the project server's operations, jobs and workers on a published project against a fake
 * server on 127.0.0.1. Each test supplies answers for the paths it needs, and Server adds the
 * health check answer in front of them. Published gives each test a new container, ann's cached
 * token and a one-file project marked published in /Org, so the operations treat it as a server
 * project. The tests then check both sides: the requests the server recorded (path, method, body)
 * and the project state the operations change locally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Tests;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.ProjectOperations;
using Garletor.TranslationStudio.ProjectServerPlugin.Helpers;
using Garletor.TranslationStudio.ProjectServerPlugin.Service;
using Moq;
using ServerConnection.Tests;
using Xunit;

namespace ProjectServer.Tests
{
    /// <summary>
    /// The server operations of the project server's commute client factory, as the program's jobs and workers run
    /// them on a published project of a project server on 127.0.0.1.
    /// </summary>
    public class ServerOperationsTests
    {
        [Fact]
        public void Files_are_assigned_in_a_phase_to_users_of_the_server()
        {
            using (var api = new ProjectApi())
            using (var server = Server(request =>
            {
                if (request.Path == "/api/management/v2/users")
                {
                    // Name becomes each user's UserId and DisplayName its FullName, as the check
                    // on bob below shows.
                    return (200, "[{\"Name\":\"ann\",\"DisplayName\":\"Ann\",\"UserType\":\"CustomUser\"},{\"Name\":\"bob\",\"DisplayName\":\"Bob\",\"UserType\":\"WindowsUser\"}]");
                }
                if (request.Path.StartsWith("/api/projectserver/v2/phases/"))
                {
                    // The job below is given the phase in lower case, review, yet the assignment
                    // must carry phase id 2, so the lookup of the phase by name ignores case.
                    return (200, "[{\"ProjectPhaseId\":1,\"Name\":\"Translation\"},{\"ProjectPhaseId\":2,\"Name\":\"Review\"}]");
                }
                // Any other POST succeeds with an empty body so the assignment write is accepted;
                // other GET requests get 404.
                return request.Method == "POST" ? (200, "") : (404, "");
            }))
            {
                var (project, file) = Published(api, server);
                var users = ((IEnumerable<IUser>)project.ExecuteOperation("GetAllUsersOperation", null).Result).ToArray();
                Assert.Equal("Bob", users.Single(u => u.UserId == "bob").FullName);

                // Assigns only bob, with a due date, to the file's review phase; the job context
                // is a Moq mock that gives default answers.
                new AssignUsersToPhaseJob(users.Where(u => u.UserId == "bob").ToArray(), new DateTime(2030, 1, 2, 0, 0, 0, DateTimeKind.Utc),
                    new IProjectFile[] { file }, "review", "Assigning").Execute(Mock.Of<IJobExecutionContext>());

                // Exactly one changeassignment request must reach the server for the project; its
                // body must name the file, bob and phase id 2, with the JSON key matched in any
                // letter case and spacing.
                var assignment = server.Requests.Single(r => r.Path == "/api/projectserver/v2/projects/" + project.Guid + "/changeassignment");
                Assert.Contains(file.Guid.ToString(), assignment.Body);
                Assert.Contains("\"bob\"", assignment.Body);
                Assert.Matches("(?i)\"phaseId\":\\s*2", assignment.Body);
            }
        }

        [Fact]
        public void A_files_phase_and_assignees_come_with_its_servers_package_and_follow_its_assignment_and_phase_change()
        {
            // Stays null until the project is saved below; the answer lambda reads it at request
            // time, so the package the server serves is the project's own saved state.
            string package = null;
            using (var api = new ProjectApi())
            using (var server = Server(request =>
            {
                if (request.Path.StartsWith("/api/projectserver/v2/phases/"))
                {
                    return (200, "[{\"ProjectPhaseId\":1,\"Name\":\"Translation\"},{\"ProjectPhaseId\":2,\"Name\":\"Review\"}]");
                }
                if (request.Path.Contains("/syncPackageInfo?"))
                {
                    return (200, "{\"PackageManifestTimeStamp\":\"2024-01-03T00:00:00\",\"Validity\":0}");
                }
                // Both the package info and the package download carry the same manifest
                // timestamp, and the download embeds the package taken from the saved project.
                if (request.Path.Contains("/syncPackage/?timestamp="))
                {
                    return (200, "{\"SynchronizationPackage\":\"" + package + "\",\"PackageManifestTimeStamp\":\"2024-01-03T00:00:00\",\"Validity\":0}");
                }
                return request.Method == "POST" ? (200, "") : (404, "");
            }))
            {
                var (project, file) = Published(api, server);
                // The project as its server keeps it: the file in the translation phase, assigned to ann.
                var state = file.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
                // Sets the server-side state the package should carry, with the file assigned to
                // ann in Translation and Translation as its current phase; the save writes that
                // state into the local data folder the package is built from.
                state.SetAssignment("Translation", new[] { "ann" }, null, "ann");
                state.SetCurrentPhase("Translation");
                project.Save();
                package = OpenServerProjectTests.Package(project.LocalDataFolder);
                // Clearing the assignments once the package has been taken means any assignment
                // seen after the sync can only have come from the package.
                state.Assignments.Reset();
                Assert.Empty(file.FileAssignments);

                // The sync pulls the package from the server and applies it; the file is then
                // looked up again by its Guid to read its state after the sync.
                project.ExecuteOperation("SynchronizeServerProjectDataOperation", null);
                file = project.GetProjectFile(file.Guid);
                var current = file.FileAssignments.Single(a => a.IsCurrentAssignment);
                Assert.Equal("Translation", current.PhaseName);
                Assert.Equal("ann", current.Assignees.Single().UserId);

                // Here the phase name matches the server's casing; bob becomes the Review assignee
                // with the due date, but the assignment leaves the current phase at Translation.
                new AssignUsersToPhaseJob(new IUser[] { new User("bob") }, new DateTime(2030, 1, 2, 0, 0, 0, DateTimeKind.Utc),
                    new[] { file }, "Review", "Assigning").Execute(Mock.Of<IJobExecutionContext>());
                var review = file.FileAssignments.Single(a => a.PhaseName == "Review");
                Assert.False(review.IsCurrentAssignment);
                Assert.Equal("bob", review.Assignees.Single().UserId);
                // Both sides are compared in UTC, so the check holds in any local time zone.
                Assert.Equal(new DateTime(2030, 1, 2, 0, 0, 0, DateTimeKind.Utc), review.DueDate.Value.ToUniversalTime());

                // The change phase job moves only files whose current phase is another.
                var exceptions = new Mock<IExceptionHandlingService>();
                // The file's current phase is still Translation, so the job must move it: exactly
                // one changephase request, no exception handled, and Review as the current
                // assignment afterwards.
                new ChangePhaseJob(new[] { file }, "Review", "Changing", null, exceptions.Object, Mock.Of<IMessageService>(), Mock.Of<IEventAggregator>(), Mock.Of<IApplicationDispatcher>())
                    .Execute(Mock.Of<IJobExecutionContext>());
                Assert.Single(server.Requests, r => r.Path == "/api/projectserver/v2/projects/" + project.Guid + "/changephase");
                exceptions.Verify(e => e.HandleException(It.IsAny<Exception>()), Times.Never);
                Assert.Equal("Review", file.FileAssignments.Single(a => a.IsCurrentAssignment).PhaseName);
            }
        }

        [Fact]
        public void A_file_checked_out_to_the_user_has_its_check_out_undone()
        {
            using (var api = new ProjectApi())
            using (var server = Server(request =>
            {
                // Permission and package info requests get empty but successful answers rather
                // than 404.
                if (request.Path.StartsWith("/api/management/v2/permissions/resource?"))
                {
                    return (200, "[]");
                }
                if (request.Path.Contains("/syncPackageInfo"))
                {
                    return (200, "{\"Validity\":0}");
                }
                return request.Method == "POST" ? (200, "") : (404, "");
            }))
            {
                var (project, file) = Published(api, server);
                // Setting CheckedOutTo to the project's server user name is what makes
                // CheckedOutToMe true.
                file.Settings.GetSettingsGroup<LanguageFileServerStateSettings>().CheckedOutTo.Value = project.PublishProjectOperation.ServerUserName;
                Assert.True(file.CheckedOutToMe);
                // The service mock reports the user as logged on for this project, and the message
                // mock answers Yes to any yes/no question, so the worker goes on without a real
                // sign-in or dialog.
                var serverProjectService = Mock.Of<IServerProjectService>(s => s.EnsureUserLoggedOn(project, true, It.IsAny<string>()) == LogonStatus.LoggedOn);
                var messages = new Mock<IMessageService>();
                messages.Setup(m => m.AskYesNoQuestion(It.IsAny<string>())).Returns(Buttons.Yes);

                new UndoCheckOutWorker(Mock.Of<IStudioWindow>(), FileWorkersTests.Jobs(), messages.Object, Mock.Of<IExceptionHandlingService>(), serverProjectService)
                    .Execute(project, file);

                // No error may be shown; the undo must go out as one undoExternalCheckOut request
                // naming the file, and afterwards the file is no longer checked out.
                messages.Verify(m => m.ShowError(It.IsAny<string>()), Times.Never);
                var undo = server.Requests.Single(r => r.Path == "/api/projectserver/v2/projects/" + project.Guid + "/files/undoExternalCheckOut");
                Assert.Contains(file.Guid.ToString(), undo.Body);
                Assert.False(file.CheckedOut);
            }
        }

        [Fact]
        public void A_projects_settings_go_to_its_server_and_a_refusal_fails_only_the_operation_when_asked()
        {
            // Flipped later so that the same server starts refusing the sync package upload with
            // 500.
            bool refuse = false;
            using (var api = new ProjectApi())
            using (var server = Server(request =>
                request.Path.EndsWith("/syncPackage") ? (refuse ? 500 : 200, "") : (404, "")))
            {
                var (project, _) = Published(api, server);

                Assert.True(project.ExecuteOperation("UpdateServerProjectSettingsOperation", null).IsSuccesful);
                var update = server.Requests.Single(r => r.Path == "/api/projectserver/v2/projects/" + project.Guid + "/syncPackage");
                // The settings go up as a zip archive, which is why the body starts with PK.
                Assert.StartsWith("PK", update.Body);

                refuse = true;
                // With false as the argument, a refusal comes back as a failed result holding the
                // exception; with null, the same refusal is thrown instead.
                var result = project.ExecuteOperation("UpdateServerProjectSettingsOperation", false);
                Assert.False(result.IsSuccesful);
                Assert.IsAssignableFrom<Exception>(result.Result);
                Assert.ThrowsAny<Exception>(() => project.ExecuteOperation("UpdateServerProjectSettingsOperation", null));
            }
        }

        [Fact]
        public void A_name_is_valid_when_the_organization_has_no_project_of_that_name()
        {
            // A fresh id is returned for the organization path lookup, so the name check can be
            // shown to query by that id and not by a fixed value.
            var organizationId = Guid.NewGuid();
            using (var api = new ProjectApi())
            using (var server = Server(request =>
            {
                if (request.Path.Contains("/organizations/path?"))
                {
                    return (200, "\"" + organizationId + "\"");
                }
                if (request.Path.StartsWith("/api/projectserver/v2/projects/isProjectNameInUse?"))
                {
                    // A name is reported as in use only when the query carries projectName=Taken;
                    // any other name is free.
                    return (200, request.Path.Contains("projectName=Taken") ? "true" : "false");
                }
                return (404, "");
            }))
            {
                var (project, _) = Published(api, server);

                // The operation succeeds for a free name and fails for a taken one; at least one
                // request must carry the organization id resolved from the project's organization
                // path.
                Assert.True(project.ExecuteOperation("IsValidProjectNameOperation", "Fresh").IsSuccesful);
                Assert.False(project.ExecuteOperation("IsValidProjectNameOperation", "Taken").IsSuccesful);
                Assert.Contains(server.Requests, r => r.Path.Contains("organizationId=" + organizationId));
            }
        }

        [Fact]
        public void A_published_project_completed_has_its_new_status_sent_to_its_server()
        {
            using (var api = new ProjectApi())
            using (var server = Server(request => request.Method == "PUT" ? (200, "") : (404, "")))
            {
                var (project, _) = Published(api, server);
                var exceptions = new Mock<IExceptionHandlingService>();

                // 325's complete operation, as its composer makes it; the project's server is told through 326's operation.
                Assert.True(new CompleteProjectOperation(null, null, exceptions.Object, null, null, null, null, null, null, null, null, null)
                    .Execute(project, "CompleteProjectOperation", null).IsSuccesful);

                // The handler must never be called, the local status becomes Completed, and
                // exactly one PUT to the completed status endpoint reaches the server.
                exceptions.Verify(e => e.HandleException(It.IsAny<Exception>()), Times.Never);
                Assert.Equal(ProjectStatus.Completed, project.Status);
                Assert.Single(server.Requests, r => r.Method == "PUT" && r.Path == "/api/projectserver/v2/projects/" + project.Guid + "/changestatus/completed");
            }
        }

        /// <summary>
        /// A project server on 127.0.0.1 that tells the client its version and answers the rest as given.
        /// </summary>
        private static FakeServer Server(Func<FakeServer.Request, (int, string)> answer)
        {
            // Health requests are answered before the test's own answer is consulted, so no test's
            // answer has to handle them.
            return ServerProjectsTests.Server(request => request.Path == "/api/resource-management/v2/health" ? ServerProjectsTests.Health : answer(request));
        }

        /// <summary>
        /// A local project with one file, published in the server's organization /Org by the user ann.
        /// </summary>
        private static (IProject, IProjectFile) Published(ProjectApi api, FakeServer server)
        {
            // Each call builds a new container with its own configuration folder, so each test
            // gets its own credentials cache and settings.
            var container = ServerProjectsTests.Container();
            container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
            var provider = (ProjectsProvider)api.Open();
            provider.ProjectOperationFactory = new ProjectOperationFactory(new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()));
            var project = provider.CreateNewProject(api.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
            // The single translatable file is written with its text and added before publication
            // is prepared, so it is part of the published project.
            var file = project.AddTranslatableFile(api.WriteFile("intro.txt", "Hello"), "docs");
            // The server address gets a ps. prefix, and the status is then set to Succeeded by
            // hand, so the project counts as published without a publish having run.
            project.ExecuteOperation("PreparePublishProjectOperation", new Uri("ps." + server.Url), "/Org");
            project.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.Server.PublishProjectOperationSettings>().PublicationStatus.Value = PublicationStatus.Succeeded;
            return (project, file);
        }
    }
}
