/*
 * Tests for opening a project from a project server into a local folder and keeping it in step
 * with the server, plus the open wizard's location page. The first test builds the server's copy
 * of a project with its own ProjectApi and zips its data folder twice, before and after changing
 * the file, into base64 packages. A request-path switch on the test server hands those packages
 * out. The program-side provider, the server project service and the wizard data then open the
 * project through the location view model and the open job request, and the service's
 * synchronization must bring in the newer package. Package turns a folder into the base64 zip text
 * the server's answers carry.
 */
using System;
using System.IO;
using System.IO.Compression;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Tests;
using Garletor.TranslationStudio.ProjectServerPlugin;
using Microsoft.Extensions.Logging;
using Moq;
using ServerConnection.Tests;
using Garletor.ProjectApi.Server.Model;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.ViewModels;
using Xunit;

namespace ProjectServer.Tests
{
    /// <summary>
    /// A project of a project server on 127.0.0.1 opened into a local folder by the program's projects provider, to
    /// which the server project service (which the project server module registers) hands its server clients; then
    /// kept in step with the server by the service's synchronization.
    /// </summary>
    public class OpenServerProjectTests
    {
        [Fact]
        public void A_server_project_is_opened_into_a_local_folder_and_synchronized()
        {
            // The same container instance supplies the identity cache the credentials are set on
            // and the cache, connection service and client factory the service and operations are
            // built from.
            var container = ServerProjectsTests.Container();
            // Two separate ProjectApi instances keep the server's copy and the opened copy in
            // different folders, so the opened file can only get its text from the downloaded
            // package.
            using (var publisher = new ProjectApi())
            using (var api = new ProjectApi())
            {
                // The project as the server keeps it: its project file and its file, in a package.
                var published = publisher.Open().CreateNewProject(publisher.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                // This is the file whose text the two packages differ in; its LocalFilePath is
                // overwritten between the two Package calls.
                var file = published.AddTranslatableFile(publisher.WriteFile("intro.txt", "Hello"), "docs");
                published.Save();
                // Package reads the folder when it is called, so this first package holds "Hello"
                // and the next one holds "Hello again"; swapping the two calls would swap what
                // open and synchronize deliver.
                string package = Package(published.LocalDataFolder);
                File.WriteAllText(file.LocalFilePath, "Hello again");
                string newerPackage = Package(published.LocalDataFolder);
                using (var server = ServerProjectsTests.Server(request =>
                {
                    // Every project route is keyed on the published project's Guid, so the project
                    // opened by this Guid can be looked up in the provider under the same Guid.
                    string project = "/api/projectserver/v2/projects/" + published.Guid;
                    if (request.Path == "/api/resource-management/v2/health")
                    {
                        return ServerProjectsTests.Health;
                    }
                    if (request.Path == project)
                    {
                        // The OrganizationPath answered here is the one the opened project's
                        // publish operation must report.
                        return (200, "{\"ProjectId\":\"" + published.Guid + "\",\"Name\":\"Book\",\"OrganizationPath\":\"/Org\",\"SourceLanguage\":\"en-US\",\"TargetLanguage\":\"de-DE\",\"Status\":2}");
                    }
                    // The exact path with the trailing slash is the first download; a download
                    // with a timestamp query matches only the branch further down.
                    if (request.Path == project + "/syncPackage/")
                    {
                        return (200, "{\"SynchronizationPackage\":\"" + package + "\",\"PackageManifestTimeStamp\":\"2024-01-02T00:00:00\",\"Validity\":0}");
                    }
                    // The package info reports a manifest timestamp later than the first
                    // package's, and the synchronization then downloads again with a timestamp
                    // query.
                    if (request.Path.StartsWith(project + "/syncPackageInfo?"))
                    {
                        return (200, "{\"PackageManifestTimeStamp\":\"2024-01-03T00:00:00\",\"Validity\":0}");
                    }
                    if (request.Path.StartsWith(project + "/syncPackage/?timestamp="))
                    {
                        return (200, "{\"SynchronizationPackage\":\"" + newerPackage + "\",\"PackageManifestTimeStamp\":\"2024-01-03T00:00:00\",\"Validity\":0}");
                    }
                    // Any other path, including project routes this test does not expect, is
                    // answered 404.
                    return (404, "");
                }))
                {
                    // The token expires an hour from now; the user name stored here is the
                    // ServerUserName the opened project must report.
                    container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                        new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                    // The cast is needed to set ProjectOperationFactory, so that the open
                    // operation uses the container's server client factory.
                    var provider = (ProjectsProvider)api.Open();
                    provider.ProjectOperationFactory = new ProjectOperationFactory(new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()));
                    // Only the job and exception services are mocks; every other dependency comes
                    // from the container the credentials were set in.
                    var service = new ServerProjectService(Mock.Of<IJobService>(), container.GetInstance<IEventAggregator>(), Mock.Of<IExceptionHandlingService>(),
                        container.GetInstance<IIdentityInfoCache>(), container.GetInstance<IServerConnectionService>(), container.GetInstance<ILoggerFactory>(),
                        container.GetInstance<IProjectServerCommuteClientFactory>(), container.GetInstance<IProjectRepositorySerializer>());
                    // The service gets the same provider the open job uses, so it can synchronize
                    // the project that job opens.
                    service.Init(provider);
                    string folder = Path.Combine(api.Folder, "Opened");

                    // As the open server project wizard's pages leave its data: the server and project chosen, then the folder.
                    var data = new OpenServerProjectWizardData(container.GetInstance<IServerConnectionService>())
                    {
                        ServerUri = new Uri(server.Url),
                        ServerProject = new ServerProject { ProjectId = published.Guid, Name = "Book" }
                    };
                    // The folder does not exist yet; a new folder passes Validate, and Save copies
                    // the location into the wizard data the job reads.
                    var location = new SelectLocationViewModel(data) { Location = folder };
                    Assert.True(location.Validate());
                    location.Save();
                    // The job runs on the test's thread with a mocked context and leaves its
                    // operation on data.Operation.
                    new OpenServerProjectOperationJobRequest(provider, data).Execute(Mock.Of<IJobExecutionContext>());
                    var operation = data.Operation;

                    Assert.Equal(PackageStatus.Completed, operation.Status);
                    var project = provider.GetProject(published.Guid);
                    // The project the provider holds and the one the operation reports must be the
                    // same instance.
                    Assert.Same(project, operation.Project);
                    Assert.True(project.IsPublished);
                    Assert.Equal("/Org", project.PublishProjectOperation.OrganizationPath);
                    Assert.Equal("ann", project.PublishProjectOperation.ServerUserName);
                    Assert.Equal(folder, project.LocalDataFolder);
                    var opened = project.GetTranslatableFiles(ProjectApi.English)[0];
                    // Right after opening, the file carries the first package's text.
                    Assert.Equal("Hello", File.ReadAllText(opened.LocalFilePath));

                    // The server has a newer package of the project: the synchronization brings it.
                    service.StartProjectSynchronization(project);
                    ((CommuteServerManager)service.CommuteServerManager).Synchronize();

                    // After Synchronize the same local path carries the newer package's text, so
                    // the package was unpacked over the opened folder.
                    Assert.Equal("Hello again", File.ReadAllText(opened.LocalFilePath));
                    Assert.True(project.IsPublished);
                    // The follow-up download must be asked for with the first package's manifest
                    // timestamp.
                    Assert.Contains(server.Requests, r => r.Path.Contains("/syncPackage/?timestamp=2024-01-02"));
                }
            }
        }

        [Fact]
        public void The_location_page_takes_a_new_or_empty_folder_named_after_the_project()
        {
            // The project name contains a path separator, and Load turns it into an underscore for
            // the proposed folder name: "Book/2" becomes "Book_2".
            var data = new OpenServerProjectWizardData(null) { ServerProject = new ServerProject { Name = "Book/2" } };
            var location = new SelectLocationViewModel(data);
            location.Load();
            Assert.Equal("Book_2", Path.GetFileName(location.Location));

            // A unique temp folder keeps runs from seeing each other's files.
            string folder = Path.Combine(Path.GetTempPath(), "ProjectServer.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // One file makes the folder non-empty, so it is rejected and the error message names
            // the folder.
            File.WriteAllText(Path.Combine(folder, "a.txt"), "");
            location.Location = folder;
            Assert.False(location.Validate());
            Assert.Contains(folder, location.ErrorMessage);
            // A relative path is rejected as well.
            location.Location = "relative";
            Assert.False(location.Validate());

            // A folder that does not exist yet, even inside a non-empty one, is accepted and the
            // error message is cleared.
            location.Location = Path.Combine(folder, "Book");
            Assert.True(location.Validate());
            Assert.Null(location.ErrorMessage);
            // Save is what hands the accepted location to the wizard data as ClientLocation.
            location.Save();
            Assert.Equal(Path.Combine(folder, "Book"), data.ClientLocation);
        }

        /// <summary>
        /// GetTempFileName creates an empty file, which is deleted because
        /// ZipFile.CreateFromDirectory throws if its destination already exists; the zip's bytes
        /// are then returned as base64 text.
        /// </summary>
        internal static string Package(string projectFolder)
        {
            string packageFile = Path.GetTempFileName();
            File.Delete(packageFile);
            ZipFile.CreateFromDirectory(projectFolder, packageFile);
            return Convert.ToBase64String(File.ReadAllBytes(packageFile));
        }
    }
}
