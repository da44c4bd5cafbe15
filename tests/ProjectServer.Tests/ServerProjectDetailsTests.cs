/*
 * Checks the project details provider factory strategy on one project before and after it is
 * marked published. With the local factory listed first, the unpublished project gets the local
 * factory, while the published one yields details that end in the server's rows. The container
 * only supplies the credentials cache and commute client factory behind the project's operations;
 * the strategy and its two factories are built here by hand.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Tests;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin;
using MideLix.ProjectManagement.UI.Helpers;
using Xunit;

namespace ProjectServer.Tests
{
    /// <summary>
    /// The project details of the manager view, picked by 025's strategy among 025's local factory and 326's server
    /// factory (in the order the modules append them): a published project gets the server's rows after the general ones.
    /// </summary>
    public class ServerProjectDetailsTests
    {
        [Fact]
        public void A_published_project_gets_the_server_details_and_a_local_one_the_general_ones()
        {
            var container = ServerProjectsTests.Container();
            using (var api = new ProjectApi())
            using (var server = ServerProjectsTests.Server(request =>
                request.Path == "/api/resource-management/v2/health" ? ServerProjectsTests.Health : (404, "")))
            {
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var provider = (ProjectsProvider)api.Open();
                provider.ProjectOperationFactory = new ProjectOperationFactory(new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()));
                var project = provider.CreateNewProject(api.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                // The strategy is asked for each project; a published project must get details
                // with server rows even though the local factory comes first in the list.
                var strategy = new ProjectDetailsProviderFactoryStrategy(new IProjectDetailsProviderFactory[]
                {
                    new LocalProjectDetailsProviderFactory(), new ServerProjectDetailsProviderFactory()
                });

                Assert.IsType<LocalProjectDetailsProviderFactory>(strategy.CreateProjectDetailsProviderFactory(project));

                project.ExecuteOperation("PreparePublishProjectOperation", new Uri("ps." + server.Url), "/Org");
                project.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.Server.PublishProjectOperationSettings>().PublicationStatus.Value = PublicationStatus.Succeeded;
                // IsPublished holds once publication is prepared and its status set to Succeeded,
                // with no upload having run.
                Assert.True(project.IsPublished);

                // The details come from the factory picked for the now published project, and each
                // row reads its value from the project passed to it.
                var details = strategy.CreateProjectDetailsProviderFactory(project).CreateProjectDetailsProvider().CreateProjectDetails();

                // Rows are keyed by name, so two rows with the same name would make this throw;
                // the first row's value is the project name, Book.
                var rows = details.ToDictionary(row => row.Name, row => row.GetValue(project));
                Assert.Equal("Book", rows.First().Value);
                // The last three rows are the server's, in order: the server address as a
                // normalized Uri string, the organization given when publishing, and a non-empty
                // publication status.
                Assert.Equal(new[] { "Server", "Organization", "Publication status" }, details.Skip(details.Count - 3).Select(row => row.Name));
                Assert.Equal(new Uri(server.Url).ToString(), rows["Server"]);
                Assert.Equal("/Org", rows["Organization"]);
                Assert.False(string.IsNullOrEmpty(rows["Publication status"]));
            }
        }
    }
}
