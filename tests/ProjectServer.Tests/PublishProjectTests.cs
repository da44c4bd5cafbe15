/*
 * Tests for publishing a local project on a project server and for the pages that prepare that
 * publication. Each server test answers on a request-path switch and records the requests it gets.
 * It signs in on the shared container's identity cache and gives the provider an operation factory
 * that pairs the basic server operations with the publish operation. The publish tests run the
 * jobs from PublishProjectJobRequestFactory in order, first the upload and then the publication,
 * which polls the server's publishing status. The server's replies, set through captured flags,
 * make the publication succeed, be cancelled or fail. The other tests drive the wizard page's view
 * models, the servers facade and the location check worker directly.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.ProjectApi.Implementation.Specification;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Tests;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.UI.FlagsControls;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.ProjectOperations;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Messages;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;
using Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard;
using Microsoft.Extensions.Logging;
using Moq;
using ServerConnection.Tests;
using Xunit;

namespace ProjectServer.Tests
{
    /// <summary>
    /// A local project published on a project server on 127.0.0.1 by the jobs the publish wizard's job factory (which
    /// the project server module registers) makes: the upload of the project's package, then the publication the
    /// server reports on.
    /// </summary>
    public class PublishProjectTests
    {
        /// <summary>
        /// The factory's jobs run one after another on the test's thread; the server's status
        /// answers move from uploading through publishing to completed.
        /// </summary>
        [Fact]
        public void A_local_project_is_published_by_the_publish_wizards_jobs()
        {
            var container = ServerProjectsTests.Container();
            // This counts only the status polls made after the upload, so exactly one intermediate
            // Publishing answer is given before Completed.
            int statusRequests = 0;
            // The upload route sets this flag, and the status route reads it to tell whether the
            // package has arrived yet.
            bool uploaded = false;
            using (var api = new ProjectApi())
            using (var server = ServerProjectsTests.Server(request =>
            {
                if (request.Path == "/api/resource-management/v2/health")
                {
                    return ServerProjectsTests.Health;
                }
                // This route also matches the upload's query string; the test only checks that the
                // request came and answers 200.
                if (request.Path.Contains("/publishpackage?"))
                {
                    uploaded = true;
                    return (200, "");
                }
                if (request.Path.EndsWith("/publishingstatus"))
                {
                    // The package uploads until it has come; then it is published, and the publish job finds it done.
                    return (200, !uploaded ? "{\"Status\":\"Uploading\"}"
                        : ++statusRequests == 1 ? "{\"Status\":\"Publishing\",\"PercentComplete\":40}" : "{\"Status\":\"Completed\",\"PercentComplete\":100}");
                }
                return (404, "");
            }))
            {
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var provider = (ProjectsProvider)api.Open();
                // The program's project operations (325's composer): the project API's with the project server's, and 325's publish operation.
                provider.ProjectOperationFactory = new ProjectOperationFactory(new ProjectOperationComposite(new System.Collections.Generic.List<IProjectOperation>
                {
                    new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()),
                    new StudioPublishProjectOperation(new NotSpecification(new DisabledProjectSpecification()))
                }));
                // A new project starts unpublished, which the next two assertions pin down before
                // the jobs run.
                var project = provider.CreateNewProject(api.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                Assert.False(project.IsPublished);
                Assert.Equal(PublicationStatus.Unpublished, project.PublishProjectOperation.Status);
                // A mock aggregator, so the test can check afterwards that a ProjectPublishedEvent
                // was published.
                var published = new Mock<IEventAggregator>();
                var factory = new PublishProjectJobRequestFactory(Mock.Of<IStudio>(), Mock.Of<IMessageService>(), published.Object, container.GetInstance<ILoggerFactory>());

                // The first element of the returned pair is not needed here; the job list is
                // executed in the order it is given.
                var (_, jobs) = factory.CreateJob(new PublishProjectSharedWizardData { Project = project, ServerUri = new Uri(server.Url), OrganizationPath = "/Org" });
                foreach (var job in jobs)
                {
                    job.Execute(Mock.Of<IJobExecutionContext>());
                }

                // Single also requires exactly one upload request for this project's Guid.
                var upload = server.Requests.Single(r => r.Path.StartsWith("/api/projectserver/v2/projects/" + project.Guid + "/publishpackage"));
                Assert.Equal("POST", upload.Method);
                // The upload body names the project file, so the package carries the project
                // itself.
                Assert.Contains("Book.sdlproj", upload.Body);
                Assert.Equal(PublicationStatus.Succeeded, project.PublishProjectOperation.Status);
                Assert.True(project.IsPublished);
                published.Verify(e => e.Publish(It.IsAny<Garletor.TranslationStudio.ProjectServerPlugin.Events.ProjectPublishedEvent>()));
                // The publication is kept with the project: the program finds it published at its next start.
                var reopened = ((ProjectsProvider)api.Open()).GetProject(project.Guid);
                Assert.True(reopened.IsPublished);
                Assert.Equal("/Org", reopened.PublishProjectOperation.OrganizationPath);
                // The stored server address equals the server's URL as it was given to the job
                // data.
                Assert.Equal(new Uri(server.Url), reopened.PublishProjectOperation.UnqualifiedServerUri);
                Assert.Equal("ann", reopened.PublishProjectOperation.ServerUserName);
            }
        }

        /// <summary>
        /// The new project wizard's project server page, its views' models as its view makes them: the user picks the
        /// server's Review phase and German, and names bob; moving on prepares the publication, and the preparation
        /// page's publishing jobs (the publish job factory's) assign bob the German file once the project is published.
        /// </summary>
        [Fact]
        public void The_project_server_page_keeps_a_phases_assignees_and_the_publication_assigns_them()
        {
            // The page's publication only needs the upload and a Completed status; the users,
            // phases and catch-all POST routes serve the page's models and the assignment call.
            var container = ServerProjectsTests.Container();
            bool uploaded = false;
            using (var api = new ProjectApi())
            using (var server = ServerProjectsTests.Server(request =>
            {
                if (request.Path == "/api/resource-management/v2/health")
                {
                    return ServerProjectsTests.Health;
                }
                if (request.Path.Contains("/publishpackage?"))
                {
                    uploaded = true;
                    return (200, "");
                }
                if (request.Path.EndsWith("/publishingstatus"))
                {
                    // Once the package is uploaded every status poll reports Completed, so the
                    // publish job ends after its first poll that follows the upload.
                    return (200, uploaded ? "{\"Status\":\"Completed\",\"PercentComplete\":100}" : "{\"Status\":\"Uploading\"}");
                }
                if (request.Path == "/api/management/v2/users")
                {
                    // The user list the page's models get; the id picked later must be one of
                    // these names.
                    return (200, "[{\"Name\":\"ann\",\"DisplayName\":\"Ann\",\"UserType\":\"CustomUser\"},{\"Name\":\"bob\",\"DisplayName\":\"Bob\",\"UserType\":\"WindowsUser\"}]");
                }
                if (request.Path.StartsWith("/api/projectserver/v2/phases/"))
                {
                    // Review has phase id 2, which the change-assignment body must carry.
                    return (200, "[{\"ProjectPhaseId\":1,\"Name\":\"Translation\"},{\"ProjectPhaseId\":2,\"Name\":\"Review\"}]");
                }
                // Any other POST is answered 200, so the change-assignment call succeeds and stays
                // in the recorded requests for the checks at the end.
                return request.Method == "POST" ? (200, "") : (404, "");
            }))
            {
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var provider = (ProjectsProvider)api.Open();
                provider.ProjectOperationFactory = new ProjectOperationFactory(new ProjectOperationComposite(new System.Collections.Generic.List<IProjectOperation>
                {
                    new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()),
                    new StudioPublishProjectOperation(new NotSpecification(new DisabledProjectSpecification()))
                }));
                var project = provider.CreateNewProject(api.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                // The file as the wizard's preparation leaves it: split into its German copy.
                project.SplitIntoTargetLanguages(new IProjectFile[] { project.AddTranslatableFile(api.WriteFile("intro.txt", "Hello"), "docs") }, null);
                // The page is initialised with a mocked site whose wizard data returns the project
                // made above.
                var page = new OneStepGroupShareWizardPage();
                page.Init(Mock.Of<IWizardPageSite<IProjectWizardData>>(site => site.Data == Mock.Of<IProjectWizardData>(data => data.Project == project)));
                // The view models as the page's view makes them, over the messenger and facades the page wires.
                ProjectServerSettingsModel.WireServiceLocator();
                // Both models are built while the locator is wired, the way the page's view builds
                // them.
                var phases = new ProjectPhasesHeaderViewModel();
                // Assignments is the page model's own collection, so the users picked land where
                // the page reads them on moving on; German is the only flag offered.
                var assignments = new ProjectAssignmentsViewModel { Assignments = page.Model.Assignments, Flags = new[] { new Flag(ProjectApi.German) } };
                ProjectServerSettingsModel.UnwireServiceLocator();

                page.Model.PublishOnServer.Value = true;
                page.Model.ServerLocation.Server = server.Url;
                page.Model.ServerLocation.Location = "/Org";
                phases.Server = server.Url;
                // Refresh loads the server's phases; waiting on it ensures Review is listed before
                // it is selected.
                phases.Refresh().Wait();
                phases.SelectedPhase = phases.Phases.Single(phase => phase.Name == "Review");
                assignments.SelectedFlag = (Flag)assignments.Flags.Single();
                // Adding a user id records it for the selected flag and phase, as the next test
                // shows for a replaced collection.
                assignments.SelectedUsersIds.Add("bob");
                // OnNext must accept the page; it is also what writes the server location into the
                // project's publish operation, as the next assertion checks.
                Assert.True(page.OnNext());

                Assert.Equal("/Org", project.PublishProjectOperation.OrganizationPath);
                var factory = new PublishProjectJobRequestFactory(Mock.Of<IStudio>(), Mock.Of<IMessageService>(), Mock.Of<IEventAggregator>(), container.GetInstance<ILoggerFactory>());
                // The server address is taken from the project's publish operation, as the page
                // left it, not from the test server directly.
                var (_, jobs) = factory.CreateJob(new PublishProjectSharedWizardData { Project = project, ServerUri = project.PublishProjectOperation.UnqualifiedServerUri, OrganizationPath = "/Org" });
                foreach (var job in jobs)
                {
                    job.Execute(Mock.Of<IJobExecutionContext>());
                }

                // Exactly one change-assignment request must have gone to the server for this
                // project.
                var assignment = server.Requests.Single(r => r.Path == "/api/projectserver/v2/projects/" + project.Guid + "/changeassignment");
                Assert.Contains("\"bob\"", assignment.Body);
                // The phase id key is matched case-insensitively and may be followed by
                // whitespace, so either JSON casing passes.
                Assert.Matches("(?i)\"phaseId\":\\s*2", assignment.Body);
                // The assignment names the German file that the split created, not the source
                // file.
                Assert.Contains(project.GetProjectFiles(ProjectApi.German).Single().Guid.ToString(), assignment.Body);
            }
        }

        /// <summary>
        /// The project server page's assignments, given a new collection by their view (its Assignments binding) while a
        /// language and a phase are selected: the users then picked are assigned in the new collection.
        /// </summary>
        [Fact]
        public void The_users_picked_after_the_assignments_are_given_anew_go_into_the_new_assignments()
        {
            // One messenger is shared, so the phase-change message sent below reaches the model
            // made with it.
            var messenger = new Messenger();
            var model = new ProjectAssignmentsViewModel(messenger) { Flags = new[] { new Flag(ProjectApi.German) } };
            messenger.Send(new ProjectPhaseChangedMessage { NewPhaseName = "Review" });
            model.SelectedFlag = (Flag)model.Flags.Single();
            var assignments = new System.Collections.ObjectModel.ObservableCollection<ProjectAssignment>();

            // The collection is replaced only after the phase and the language are chosen; picks
            // made from now on must go into this new collection.
            model.Assignments = assignments;
            model.SelectedUsersIds.Add("bob");

            // Exactly one assignment is made, carrying the phase name from the message and the one
            // user id.
            var assignment = Assert.Single(assignments);
            Assert.Equal("Review", assignment.ProjectPhase);
            Assert.Equal(new[] { "bob" }, assignment.UsersIds);
        }

        /// <summary>
        /// A publication the user cancels while the server publishes the package ends once the server answers Cancelled: the
        /// server is asked to cancel once and the project stays local and unpublished.
        /// </summary>
        [Fact]
        public void A_publication_the_user_cancels_ends_and_the_project_stays_local()
        {
            var container = ServerProjectsTests.Container();
            // These flags let the status route answer Uploading before the upload, Cancelled after
            // a cancel request, and Publishing otherwise.
            bool uploaded = false, cancelled = false;
            using (var api = new ProjectApi())
            using (var server = ServerProjectsTests.Server(request =>
            {
                if (request.Path == "/api/resource-management/v2/health")
                {
                    return ServerProjectsTests.Health;
                }
                if (request.Path.Contains("/publishpackage?"))
                {
                    uploaded = true;
                    return (200, "");
                }
                if (request.Path.EndsWith("/cancelpublishpackage"))
                {
                    cancelled = true;
                    return (200, "");
                }
                if (request.Path.EndsWith("/publishingstatus"))
                {
                    // The server drops the package once it is asked to cancel.
                    return (200, !uploaded ? "{\"Status\":\"Uploading\"}" : cancelled ? "{\"Status\":\"Cancelled\"}" : "{\"Status\":\"Publishing\",\"PercentComplete\":40}");
                }
                return (404, "");
            }))
            {
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var provider = (ProjectsProvider)api.Open();
                provider.ProjectOperationFactory = new ProjectOperationFactory(new ProjectOperationComposite(new System.Collections.Generic.List<IProjectOperation>
                {
                    new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()),
                    new StudioPublishProjectOperation(new NotSpecification(new DisabledProjectSpecification()))
                }));
                var project = provider.CreateNewProject(api.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var factory = new PublishProjectJobRequestFactory(Mock.Of<IStudio>(), Mock.Of<IMessageService>(), Mock.Of<IEventAggregator>(), container.GetInstance<ILoggerFactory>());
                var (_, jobs) = factory.CreateJob(new PublishProjectSharedWizardData { Project = project, ServerUri = new Uri(server.Url), OrganizationPath = "/Org" });
                // The upload job runs first and to its end, so by the time the publish job starts
                // polling, the status route reports Publishing.
                jobs[0].Execute(Mock.Of<IJobExecutionContext>());

                // The user cancels while the server publishes the package.
                var publishing = System.Threading.Tasks.Task.Run(() => jobs[1].Execute(Mock.Of<IJobExecutionContext>(c => c.CancelRequested)));

                // The 30-second wait bounds the test; a publish job that keeps polling fails it
                // with the message given.
                Assert.True(publishing.Wait(TimeSpan.FromSeconds(30)), "The publish job did not end");
                // The cancel route must be hit exactly once, even though the context reports a
                // cancel request on every check.
                Assert.Single(server.Requests, r => r.Path == "/api/projectserver/v2/projects/" + project.Guid + "/cancelpublishpackage");
                Assert.False(project.IsPublished);
                // After a cancelled publication the status goes back to Unpublished rather than
                // Failed.
                Assert.Equal(PublicationStatus.Unpublished, project.PublishProjectOperation.Status);
            }
        }

        /// <summary>
        /// A package the server refuses to take fails the upload job, and the publication with it, instead of leaving the job
        /// waiting for a publication the server never schedules.
        /// </summary>
        [Fact]
        public void A_package_the_server_refuses_fails_the_upload_job()
        {
            var container = ServerProjectsTests.Container();
            using (var api = new ProjectApi())
            using (var server = ServerProjectsTests.Server(request =>
            {
                if (request.Path == "/api/resource-management/v2/health")
                {
                    return ServerProjectsTests.Health;
                }
                if (request.Path.Contains("/publishpackage?"))
                {
                    // The upload is refused with status 500.
                    return (500, "");
                }
                if (request.Path.EndsWith("/publishingstatus"))
                {
                    // No publication is ever scheduled for a package the server refused.
                    return (200, "{\"Status\":\"Uploading\"}");
                }
                return (404, "");
            }))
            {
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var provider = (ProjectsProvider)api.Open();
                provider.ProjectOperationFactory = new ProjectOperationFactory(new ProjectOperationComposite(new System.Collections.Generic.List<IProjectOperation>
                {
                    new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()),
                    new StudioPublishProjectOperation(new NotSpecification(new DisabledProjectSpecification()))
                }));
                var project = provider.CreateNewProject(api.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var factory = new PublishProjectJobRequestFactory(Mock.Of<IStudio>(), Mock.Of<IMessageService>(), Mock.Of<IEventAggregator>(), container.GetInstance<ILoggerFactory>());
                var (_, jobs) = factory.CreateJob(new PublishProjectSharedWizardData { Project = project, ServerUri = new Uri(server.Url), OrganizationPath = "/Org" });

                // The job runs on its own task, so a job that kept waiting would be caught by the
                // timed wait below instead of blocking the test.
                var uploading = System.Threading.Tasks.Task.Run(() => jobs[0].Execute(Mock.Of<IJobExecutionContext>()));

                // WaitAny returns 0 only if the upload task ended within 30 seconds and -1 if it
                // timed out.
                Assert.True(System.Threading.Tasks.Task.WaitAny(new[] { uploading }, TimeSpan.FromSeconds(30)) == 0, "The upload job did not end");
                // A faulted task means the job threw instead of returning normally.
                Assert.True(uploading.IsFaulted);
                // The refusal leaves the publication marked Failed, and the project is not
                // published.
                Assert.Equal(PublicationStatus.Failed, project.PublishProjectOperation.Status);
                Assert.False(project.IsPublished);
            }
        }

        /// <summary>
        /// The project server page's location, over the servers facade of the program's connection service: the servers
        /// the user signed in to are listed, and the server picked clears the location and can be browsed.
        /// </summary>
        [Fact]
        public void The_project_server_pages_location_lists_the_users_servers()
        {
            var container = ServerProjectsTests.Container();
            // Only the sign-in for this address is needed; no test server is started here.
            container.GetInstance<IIdentityInfoCache>().SetCredentials("http://127.0.0.1:9/",
                new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
            // The facade is given the container's connection service and null for its other two
            // arguments.
            var facade = new ProjectServersFacade(container.GetInstance<Garletor.Desktop.Platform.ServerConnectionPlugin.IServerConnectionService>(), null, null);
            var location = new ProjectServerLocation { Location = "/Org" };
            var model = new ProjectServerLocationViewModel(new Messenger(), facade) { ServerLocation = location };

            // LoadServers is awaited so the server list is complete before it is checked.
            model.LoadServers().Wait();

            // The sign-ins of the process's other tests are listed too.
            Assert.False(model.HasError);
            Assert.Contains("http://127.0.0.1:9/", model.Servers);
            model.SelectedServer = "http://127.0.0.1:9/";
            Assert.Equal("http://127.0.0.1:9/", location.Server);
            // Picking a server clears the location that was set to "/Org" when the model was made.
            Assert.Null(location.Location);
            Assert.True(model.BrowseLocationCommand.CanExecute(null));
            // Browsing is offered both by the model's command and by the facade for the picked
            // server.
            Assert.True(facade.CanBrowseForLocation(new Uri(location.Server)));
        }

        /// <summary>
        /// The location check worker is run once per new project against a server whose permission
        /// and validity answers the test changes between calls.
        /// </summary>
        [Fact]
        public void The_location_page_asks_the_server_whether_the_project_can_be_published_there()
        {
            var container = ServerProjectsTests.Container();
            // The path lookup returns this organization id, and the name check must then be asked
            // with it.
            var organizationId = Guid.NewGuid();
            // With PROJ.add granted on the organization the worker reports publish permission;
            // switching to PROJ.view takes that permission away.
            string permission = "PROJ.add";
            // While this is null the publishing information is an empty list, which the worker
            // reports as Unpublished.
            string validity = null;
            using (var api = new ProjectApi())
            using (var server = ServerProjectsTests.Server(request =>
            {
                if (request.Path == "/api/resource-management/v2/health")
                {
                    return ServerProjectsTests.Health;
                }
                if (request.Path.Contains("/organizations/path?"))
                {
                    // The organization id is returned as a quoted JSON string.
                    return (200, "\"" + organizationId + "\"");
                }
                if (request.Path.StartsWith("/api/management/v2/users/permissions?"))
                {
                    return (200, "[{\"OrganizationId\":\"" + organizationId + "\",\"Permissions\":[\"" + permission + "\"],\"ChildOrganizations\":[]}]");
                }
                if (request.Path == "/api/management/v2/permissions")
                {
                    return (200, "[{\"FullName\":\"PROJ.add\"},{\"FullName\":\"PROJ.view\"}]");
                }
                if (request.Path.StartsWith("/api/projectserver/v2/projects/publishingInformation?"))
                {
                    // The text after "projectIds=" (11 characters) is unescaped and echoed back,
                    // so the entry names the project the worker asked about.
                    var id = Uri.UnescapeDataString(request.Path.Substring(request.Path.IndexOf("projectIds=") + 11));
                    return (200, validity == null ? "[]" : "[{\"ProjectId\":\"" + id + "\",\"Validity\":\"" + validity + "\"}]");
                }
                if (request.Path.StartsWith("/api/projectserver/v2/projects/isProjectNameInUse?"))
                {
                    // Only the name Taken is reported as in use.
                    return (200, request.Path.Contains("projectName=Taken") ? "true" : "false");
                }
                return (404, "");
            }))
            {
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var provider = (ProjectsProvider)api.Open();
                var factory = container.GetInstance<IProjectServerCommuteClientFactory>();
                // Each call creates a new project under its own name and runs the worker
                // synchronously on it, so each check starts from a fresh project.
                CheckServerLocationOnServerWorker Check(string name)
                {
                    var project = provider.CreateNewProject(api.ProjectFile(name), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                    var job = new CheckServerLocationOnServerWorker(new PublishProjectSharedWizardData { Project = project, ServerUri = new Uri(server.Url), OrganizationPath = "/Org" }, factory);
                    job.Execute(Mock.Of<IJobExecutionContext>());
                    return job;
                }

                var fresh = Check("Fresh");
                // The error text, if there is one, is shown when this assertion fails.
                Assert.True(fresh.Error == null, fresh.Error?.ToString());
                Assert.True(fresh.HasPublishPermission);
                Assert.Equal(CheckServerLocationOnServerWorker.Status.Unpublished, fresh.PublishStatus);
                Assert.True(fresh.IsNameValid);
                // The name check request must carry both the organization id from the path lookup
                // and the project name.
                Assert.Contains(server.Requests, r => r.Path.Contains("organizationId=" + organizationId) && r.Path.Contains("projectName=Fresh"));

                // A project named Taken fails the name check.
                Assert.False(Check("Taken").IsNameValid);

                validity = "Publishing";
                // Once the server reports Publishing for the project, the worker's status follows
                // it.
                Assert.Equal(CheckServerLocationOnServerWorker.Status.Publishing, Check("Again").PublishStatus);

                permission = "PROJ.view";
                // With only PROJ.view granted on the organization, the worker reports no publish
                // permission.
                Assert.False(Check("Other").HasPublishPermission);
            }
        }
    }
}
