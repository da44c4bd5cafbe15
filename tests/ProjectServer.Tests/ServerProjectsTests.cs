using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Telemetry;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.TranslationStudio.ProjectServerPlugin;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Services;
using ServerConnection.Tests;
using Xunit;

namespace ProjectServer.Tests
{
    /// <summary>
    /// The open server project wizard's projects service over the commute client factory the project server
    /// module registers, against a project server on 127.0.0.1.
    /// </summary>
    public class ServerProjectsTests
    {
        [Fact]
        public void The_servers_projects_are_listed_through_the_projects_service()
        {
            var container = Container();
            using (var server = Server(Answer))
            {
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var service = new GroupShareProjectsService(container.GetInstance<IProjectServerCommuteClientFactory>(), null, container.GetInstance<IUserManagerClientFactory>());
                var options = new ProjectBrowserFilterOptions("/Org", true)
                {
                    StatusList = new List<ProjectStatus> { ProjectStatus.NotStarted, ProjectStatus.InProgress },
                    SearchTerm = "demo"
                };

                var project = Assert.Single(service.GetServerProjects(new Uri(server.Url), options, CancellationToken.None).Result);

                Assert.Equal("Demo project", project.Name);
                Assert.Equal(new[] { "de-DE", "fr-FR" }, project.TargetLanguageCodes);
                Assert.Equal(ProjectStatus.InProgress, project.Status);
                Assert.Equal("Acme", project.Customer.Name);
                // One page with the projects, and the empty page that ends the listing; the statuses
                // go to the server as the sum of their flags.
                var pages = server.Requests.Where(r => r.Path.StartsWith("/api/projectserver/v2/projects?")).ToList();
                Assert.Equal(2, pages.Count);
                Assert.Contains("\"orgPath\":\"/Org\"", Uri.UnescapeDataString(pages[0].Path));
                Assert.Contains("\"status\":\"3\"", Uri.UnescapeDataString(pages[0].Path));
                Assert.Equal("Bearer a0", pages[0].Headers["Authorization"]);
            }
        }

        internal static FakeServer Server(Func<FakeServer.Request, (int, string)> answer)
        {
            // The REST commute client turns away addresses of the 2017 server, so the port must not hold it.
            while (true)
            {
                var server = new FakeServer(answer);
                if (!server.Url.Contains("2017"))
                {
                    return server;
                }
                server.Dispose();
            }
        }

        private static (int, string) Answer(FakeServer.Request request)
        {
            if (request.Path == "/api/resource-management/v2/health")
            {
                return Health;
            }
            if (request.Path.StartsWith("/api/projectserver/v2/projects?page=1&"))
            {
                return (200, "{\"Count\":2,\"Items\":["
                    + Project("Demo project", "Acme", 2) + "," + Project("Other project", null, 1) + "]}");
            }
            if (request.Path.StartsWith("/api/projectserver/v2/projects?"))
            {
                return (200, "{\"Count\":0,\"Items\":[]}");
            }
            return (404, "");
        }

        /// <summary>The server's answer to the client's health check, which tells its version.</summary>
        internal static readonly (int, string) Health = (200, "{\"Status\":\"Healthy\",\"VersionInfo\":{\"ProductVersion\":\"16.0.0.0\"}}");

        private static string Project(string name, string customer, int status)
        {
            return "{\"ProjectId\":\"" + Guid.NewGuid() + "\",\"Name\":\"" + name + "\",\"OrganizationId\":\"" + Guid.NewGuid() + "\",\"OrganizationPath\":\"/Org\","
                + "\"SourceLanguage\":\"en-US\",\"TargetLanguage\":\"de-DE,fr-FR\",\"Status\":" + status + ",\"CreatedAt\":\"2024-01-02T00:00:00\""
                + (customer == null ? "" : ",\"CustomerName\":\"" + customer + "\"") + "}";
        }

        /// <summary>
        /// The registrations the project server module makes for running without a user interface, over the
        /// platform's, the server connection's and the project API's, with the user's data in a folder of its own.
        /// </summary>
        internal static SimpleInjectorContainerWrapper Container()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ProjectServer.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            new ServerConnectionPluginModule().MinimumAPIFunctionality(container);
            new ProjectImplementationModule().MinimumAPIFunctionality(container);
            new ProjectServerModule().MinimumAPIFunctionality(container);
            return container;
        }
    }
}
