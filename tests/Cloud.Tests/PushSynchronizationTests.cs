/*
 * Tests the cloud module's push synchronization and its sync event. In the first test, a project
 * made through the project API is tied to a cloud project. A fake web socket hub answers the
 * handshake, acknowledges the subscription and at once reports that project deleted. The module is
 * then built on a container with mocked sign-in, account and configuration, the
 * login-dialog-closed event is published, and the test polls until the project is no longer a
 * cloud project. The second test publishes a SyncCloudProjectEvent and checks that the window's
 * project list synchronizer is asked to refresh that project. Both reach the project management
 * service through the mocked active window's service context.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Configuration;
using Garletor.BestMatchServiceStudioIntegration.Common.Events;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Repositories;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Xunit;
using SyncConfig = MideLix.PushNotificationProvider.Config.ISyncConfigurationSection;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The push synchronization (320) the language cloud module starts: once the user is signed in it joins the
    /// account's push hub (here on this machine), subscribes the window's cloud projects, and handles what the hub
    /// sends: a project deleted in the cloud stays as a local project.
    /// </summary>
    public class PushSynchronizationTests
    {
        /// <summary>
        /// Each frame the fake hub sends ends with this record separator character, which delimits
        /// the hub's JSON messages.
        /// </summary>
        private const string Rs = "\u001e";

        [Fact]
        public void A_project_the_hub_reports_deleted_becomes_a_local_project()
        {
            using (var api = new Garletor.ProjectApi.Tests.ProjectApi())
            {
                var provider = (ProjectsProvider)api.Open();
                // A cloud project's id is the cloud's 24-digit id, padded.
                var id = Guid.NewGuid().ToId(24).ToGuid();
                var cloudProject = new ProjectModelDownload { Id = id.ToString(), Name = "Book", SourceLanguage = "en-US", AccountId = "acc-1", Location = "folder-7" };
                var repository = new LanguageCloudProjectRepository(null, new ProjectPathUtil(), cloudProject, provider.CurrentUser,
                    Mock.Of<ITelemetryService>(), NullLoggerFactory.Instance, new ProjectXmlFile());
                var project = provider.CreateNewProject(repository, "Book", new Garletor.Core.Globalization.Language("en-US"),
                    new[] { new Garletor.Core.Globalization.Language("de-DE") }, null, System.IO.Path.Combine(api.DataFolder, "Book"));
                // IsLCProject is asserted true right after the origin is set, so the false result
                // at the end can only come from the hub's message.
                project.ProjectOrigin = "LC project";
                Assert.True(project.IsLCProject);
                // The hub's messages and the subscription carry this 24-digit form; the Guid was
                // built from a 24-digit id so that this conversion gives it back.
                string cloudId = id.ToId(24);

                // Replies by what the client sent. The handshake, which names the JSON protocol,
                // gets an empty object. The subscribe call gets a type 3 answer echoing its
                // invocation id with no unsuccessful subscriptions, then a type 1 ProjectDeleted
                // message whose second argument is a JSON string holding the cloud id. Any other
                // text gets no reply.
                using (var hub = new FakeWebSocketServer(text => text.Contains("\"protocol\":\"json\"")
                    ? new[] { "{}" + Rs }
                    : text.Contains("SubscribeToProjectChanges")
                        ? new[]
                        {
                            "{\"type\":3,\"invocationId\":\"" + Regex.Match(text, "\"invocationId\":\"(\\d+)\"").Groups[1] + "\",\"result\":\"{\\\"unsuccessfulSubscriptions\\\":[]}\"}" + Rs,
                            "{\"type\":1,\"target\":\"ProjectDeleted\",\"arguments\":[\"u1\",\"{\\\"projectId\\\":\\\"" + cloudId + "\\\"}\"]}" + Rs
                        }
                        : new string[0]))
                {
                    var container = new SimpleInjectorContainerWrapper();
                    new PlatformModule().MinimumAPIFunctionality(container);
                    new TelemetryModule(true).MinimumAPIFunctionality(container);
                    container.Register(() => new Mock<IExceptionHandlingService>().Object);
                    new Garletor.ProjectApi.Implementation.ProjectImplementationModule().Initialize(container);
                    // The signed-in account, with its push address; the hub's section of the program's configuration.
                    var account = Mock.Of<IApiContext>(a => a.AccessToken == "tok" && a.SelectedTenantId == "acc-1" && a.UrlPushNotifications == hub.Url + "push/");
                    var signIn = Mock.Of<ILanguageCloudService>(s => s.IsLoggedIn() && s.ApiContext == account);
                    container.Register(() => signIn);
                    container.Register(() => account);
                    container.Register(() => Mock.Of<IApiClientBuilder>());
                    // The hub name is why the hub's request head starts with /push/notifications:
                    // the account's push address followed by this name.
                    container.Register(() => Mock.Of<ICloudConfigurationProvider>(c => c.GetConfigSection<SyncConfig>("LanguageCloudSyncConfig") ==
                        Mock.Of<SyncConfig>(s => s.HubName == "notifications" && s.HubConnectionTimeout == 1000 && s.LogLevel == LogLevel.Warning)));
                    // The program's window, whose project management service lists the project.
                    IProjectManagementService projects = Mock.Of<IProjectManagementService>(s => s.Projects == new[] { project } && s.ProjectsProvider == provider);
                    var context = new Mock<IServiceContext>();
                    // Moq returns the value that projects holds when Setup runs through the out
                    // parameter, so TryGetService yields the mocked service.
                    context.Setup(c => c.TryGetService(out projects)).Returns(true);
                    container.Register(() => Mock.Of<IStudio>(s => s.ActiveWindow == Mock.Of<IStudioWindow>(w => w.ServiceContext == context.Object)));
                    container.Register(() => Mock.Of<IApplicationDispatcher>());
                    var module = new LanguageCloudModule();
                    module.Initialize(container);

                    module.StartServices(container);
                    container.GetInstance<IEventAggregator>().Publish(new CloudLoginDialogClosedEvent());

                    // Polls every 50 ms for at most 200 rounds, about ten seconds, and stops as
                    // soon as the project is local; the assert below reports a timeout.
                    for (int i = 0; i < 200 && project.IsLCProject; i++)
                    {
                        Thread.Sleep(50);
                    }
                    Assert.False(project.IsLCProject);
                    // Turning the project local also clears its cloud account.
                    Assert.Null(project.AccountId);
                    Assert.StartsWith("GET /push/notifications ", hub.RequestHead);
                    // The subscription must name the cloud id in the nested array the hub reads.
                    Assert.Contains(hub.Received, m => m.Contains("\"target\":\"SubscribeToProjectChanges\"") && m.Contains("[[\"" + cloudId + "\"]]"));
                }
            }
        }

        /// <summary>
        /// A cloud project the program asks to synchronise (its files downloaded, say) is refreshed through the window's
        /// project list, as one the hub reports updated is.
        /// </summary>
        [Fact]
        public void A_project_asked_to_sync_is_refreshed_through_the_windows_project_list()
        {
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            container.Register(() => new Mock<IExceptionHandlingService>().Object);
            new Garletor.ProjectApi.Implementation.ProjectImplementationModule().Initialize(container);
            // These mocks keep their defaults, so IsLoggedIn is false and no hub connection is
            // made; the test only exercises the event handler.
            container.Register(() => Mock.Of<ILanguageCloudService>());
            container.Register(() => Mock.Of<IApiContext>());
            container.Register(() => Mock.Of<IApiClientBuilder>());
            container.Register(() => Mock.Of<ICloudConfigurationProvider>());
            var synchronizer = new Mock<Garletor.ProjectApi.Implementation.LanguageCloud.IProjectListSynchronizer>();
            // Only the synchronizer is set, so any other member the module reads returns Moq's
            // default.
            IProjectManagementService projects = Mock.Of<IProjectManagementService>(s => s.ProjectListSynchronizer == synchronizer.Object);
            var context = new Mock<IServiceContext>();
            context.Setup(c => c.TryGetService(out projects)).Returns(true);
            container.Register(() => Mock.Of<IStudio>(s => s.ActiveWindow == Mock.Of<IStudioWindow>(w => w.ServiceContext == context.Object)));
            container.Register(() => Mock.Of<IApplicationDispatcher>());
            var module = new LanguageCloudModule();
            module.Initialize(container);
            module.StartServices(container);

            var project = Mock.Of<IProject>();
            container.GetInstance<IEventAggregator>().Publish(new Garletor.TranslationStudio.Api.Common.SyncCloudProjectEvent(project));
            // Verify runs right after Publish with no wait, so the test passes only if the
            // refresh, with exactly this operation name, has been called by the time Publish
            // returns.
            synchronizer.Verify(s => s.RefreshProjectAsync(project, "SyncCloudProjectOperation"));
        }
    }
}
