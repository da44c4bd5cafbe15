/*
 * Publishes a local project to a test server built from a request handler, marks one file as
 * checked out to the signed-in user, and changes it on disk. It then runs the check-in job and
 * checks the requests the server recorded. The file's changed text must be uploaded first, and the
 * external check-in must follow, carrying the file's id and the comment. Afterwards the file must
 * no longer be checked out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Tests;
using Garletor.TranslationStudio.ProjectServerPlugin.Actions;
using Moq;
using Xunit;

namespace ProjectServer.Tests
{
    /// <summary>
    /// A file of a published project, checked out to the user and changed, checked in on a project server on 127.0.0.1
    /// by the check-in job the check-in worker schedules.
    /// </summary>
    public class CheckInTests
    {
        [Fact]
        public void A_checked_out_file_is_uploaded_and_checked_in_by_the_check_in_job()
        {
            var container = ServerProjectsTests.Container();
            using (var api = new ProjectApi())
            using (var server = ServerProjectsTests.Server(request =>
            {
                if (request.Path == "/api/resource-management/v2/health")
                {
                    return ServerProjectsTests.Health;
                }
                // A catch-all that answers every POST with 200 and an empty body, which covers
                // both the upload and the check-in; any other unmatched request gets 404.
                return request.Method == "POST" ? (200, "") : (404, "");
            }))
            {
                // Stores credentials for the server's URL, with an auth token whose expiry lies an
                // hour ahead.
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var provider = (ProjectsProvider)api.Open();
                provider.ProjectOperationFactory = new ProjectOperationFactory(new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()));
                var project = provider.CreateNewProject(api.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var file = project.AddTranslatableFile(api.WriteFile("intro.txt", "Hello"), "docs");
                // The project as the server has it once published, with the file checked out to the user.
                var publication = (Garletor.ProjectApi.Implementation.Server.PublishProjectOperation)project.ExecuteOperation("PreparePublishProjectOperation", new Uri("ps." + server.Url), "/Org").Result;
                // The status is set to Succeeded by hand, so the project counts as published
                // without a publish being run.
                project.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.Server.PublishProjectOperationSettings>().PublicationStatus.Value = PublicationStatus.Succeeded;
                // The file is checked out to the publication's user name, which makes
                // CheckedOutToMe true, as the next line checks.
                file.Settings.GetSettingsGroup<LanguageFileServerStateSettings>().CheckedOutTo.Value = publication.ServerUserName;
                Assert.True(file.CheckedOutToMe);
                File.WriteAllText(file.LocalFilePath, "Hello again");

                // The job runs synchronously on a mocked context; "Reviewed" is the comment the
                // check-in body must contain.
                new CheckInJob(new IProjectFile[] { file }, "Reviewed", "Check in", Mock.Of<IMessageService>()).Execute(Mock.Of<IJobExecutionContext>());

                var upload = server.Requests.Single(r => r.Path == "/api/projectserver/v4/projects/" + project.Guid + "/addprocessedfiles");
                Assert.Contains("Hello again", upload.Body);
                var checkIn = server.Requests.Single(r => r.Path == "/api/projectserver/v2/projects/" + project.Guid + "/files/externalcheckin");
                Assert.Contains(file.Guid.ToString(), checkIn.Body);
                Assert.Contains("Reviewed", checkIn.Body);
                // The upload must come before the check-in in the order the server received them.
                Assert.True(server.Requests.IndexOf(upload) < server.Requests.IndexOf(checkIn));
                Assert.False(file.CheckedOut);
            }
        }
    }
}
