/*
 * Builds a container from the platform, telemetry, server connection, project implementation,
 * project server and project management UI modules, then asks one data grid item factory strategy
 * which factory to use for the same project twice: once as created and once after it is marked
 * published. Credentials for the fake server's address are cached before the project is created.
 * The project is created through a provider whose operation factory is replaced with one over the
 * commute client factory. Because the same strategy instance gives different factories, its choice
 * follows the project's publication state at the time of each call.
 */
using System;
using System.IO;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Telemetry;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Tests;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.ProjectServerPlugin;
using MideLix.ProjectManagement.UI;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Helpers;
using Xunit;

namespace ProjectServer.Tests
{
    /// <summary>
    /// The files list of the project details, whose rows 025's strategy makes through the factory 326's module registers
    /// for server projects and a local factory for the others.
    /// </summary>
    public class ServerFilesGridTests
    {
        [Fact]
        public void A_published_projects_files_list_gets_its_rows_from_the_server_factory_and_a_local_ones_from_a_local_factory()
        {
            // Points the user configuration folder at a fresh temporary path, so settings the
            // modules write stay apart from other runs; unlike the shared Container helper, this
            // code does not create the folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "ProjectServer.Tests." + Guid.NewGuid().ToString("N")));
            var container = new SimpleInjectorContainerWrapper();
            // The first four modules get only their minimum API registrations, the same set the
            // shared Container helper makes, while the project server and project management UI
            // modules below are fully initialized.
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            new ServerConnectionPluginModule().MinimumAPIFunctionality(container);
            new ProjectImplementationModule().MinimumAPIFunctionality(container);
            new ProjectServerModule().Initialize(container);
            new ProjectManagementUIModule().Initialize(container);
            // 318's module registers the rows' file icons.
            container.Register<IFileDataGridItemBitmapProvider, FileDataGridItemBitmapProvider>();
            // The fake server answers only the health check, whose body carries the server
            // version; every other path gets 404.
            using (var api = new ProjectApi())
            using (var server = ServerProjectsTests.Server(request =>
                request.Path == "/api/resource-management/v2/health" ? ServerProjectsTests.Health : (404, "")))
            {
                // Caches an unexpired token for ann at the server's address, so calls made for the
                // project carry it without a sign-in; the expiry an hour ahead keeps it valid for
                // the whole test.
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                var provider = (ProjectsProvider)api.Open();
                // Replaces the provider's operation factory with one composed over the commute
                // client factory, so named operations such as PreparePublishProjectOperation go
                // through the server client.
                provider.ProjectOperationFactory = new ProjectOperationFactory(new BasicOperationComposite(container.GetInstance<IProjectServerCommuteClientFactory>(), new ProjectPathUtil()));
                // The new project has not been published, so the strategy's first answer must be
                // the local factory.
                var project = provider.CreateNewProject(api.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var strategy = container.GetInstance<IProjectDataGridItemFactoryStrategy>();

                Assert.IsType<LocalProjectFileDataGridItemFactory>(strategy.CreateDataGridItemFactory(project));

                // Publication is prepared with the server address prefixed by ps. and the
                // organization /Org, and its status is then set to Succeeded by hand, so the
                // project counts as published without a publish having run.
                project.ExecuteOperation("PreparePublishProjectOperation", new Uri("ps." + server.Url), "/Org");
                project.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.Server.PublishProjectOperationSettings>().PublicationStatus.Value = PublicationStatus.Succeeded;

                // The rows themselves (317's ProjectFileDataGridItemModel and 326's server row over it) hold WPF types,
                // which Mono can't load.
                Assert.IsType<ServerProjectFileDataGridItemFactory>(strategy.CreateDataGridItemFactory(project));
            }
        }
    }
}
