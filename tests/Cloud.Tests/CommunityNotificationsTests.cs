/*
 * Checks, end to end against a local fake web service, that the community notifications module,
 * once initialized into a container of real platform services and a signed-in cloud mock,
 * exchanges the cloud token for a community token and publishes the fetched notification as an
 * event. The fake answers 200 only for the token path and for notification queries (any path
 * starting with "/api/notifications?"), and 404 for everything else. The test subscribes to the
 * event between Initialize and StartServices, then waits for the first publication.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation.Notifications;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications;
using Garletor.Versioning;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using System;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The community notifications (181), started by their module over the platform's services.</summary>
    public class CommunityNotificationsTests
    {
        [Fact]
        public async Task The_modules_services_show_the_communitys_new_notification_once_the_user_is_signed_in()
        {
            using (var community = new FakeServer(r => new FakeServer.Answer
            {
                Status = r.Path == "/api/auth/token" || r.Path.StartsWith("/api/notifications?") ? 200 : 404,
                Body = r.Path == "/api/auth/token"
                    ? "{\"token\":\"ct-1\",\"expiresAt\":\"2100-01-01T00:00:00Z\"}"
                    : "[{\"id\":\"n1\",\"subject\":\"New <b>reply</b>\",\"body\":\"<p>Your post got a reply &amp; more</p>\",\"url\":\"http://127.0.0.1/t/1\",\"date\":\"2030-01-01T00:00:00Z\"}]"
            }))
            {
                // Removes any notifications settings file in the user's app-data folder before the
                // module is created; File.Delete does nothing when the file is absent.
                File.Delete(Path.Combine(VersionedPaths.UserAppDataPath, "CommunityNotificationsSettings.json"));
                var container = new SimpleInjectorContainerWrapper();
                // Each service is registered as a singleton, so the event aggregator fetched below
                // is the same one the module publishes through.
                container.Register<IEventAggregator, EventAggregator>(Lifestyle.Singleton);
                container.Register<INotificationShower, NotificationShower>(Lifestyle.Singleton);
                container.Register<INetworkConnectivity, NetworkConnectivity>(Lifestyle.Singleton);
                container.Register<ILoggerFactory>(() => NullLoggerFactory.Instance, Lifestyle.Singleton);
                container.RegisterOpenGeneric(typeof(ILogger<>), typeof(Logger<>), Lifestyle.Singleton);
                // The program's configuration, naming the fake community.
                container.Register<IConfigurationManager>(() => new Configuration(community.Url), Lifestyle.Singleton);
                // The cloud sign-in as it is once the user has signed in (no sign-in can be made here).
                var signIn = new Mock<ILanguageCloudService>();
                // IsLoggedIn true and AccessToken "tok" are what the test later expects to see in
                // the token request's header as "Bearer tok".
                signIn.Setup(s => s.IsLoggedIn()).Returns(true);
                signIn.Setup(s => s.AccessToken).Returns("tok");
                container.Register(() => signIn.Object, Lifestyle.Singleton);
                var module = new CommunityNotificationsModule();
                module.Initialize(container);
                var shown = new TaskCompletionSource<AddNotificationOrCreateGroupEvent>();
                // TrySetResult keeps only the first notification and ignores later ones instead of
                // throwing; subscribing before StartServices keeps an event raised during start
                // from being missed.
                container.GetInstance<IEventAggregator>().GetEvent<AddNotificationOrCreateGroupEvent>().Subscribe(e => shown.TrySetResult(e));

                module.StartServices(container);

                // WhenAny returns the delay task when nothing is shown within ten seconds, so the
                // assertion fails rather than the test hanging.
                Assert.Same(shown.Task, await Task.WhenAny(shown.Task, Task.Delay(10000)));
                var notification = shown.Task.Result.Notification;
                // The markup is stripped: subject "New <b>reply</b>" becomes "New reply", and the
                // body "<p>Your post got a reply &amp; more</p>" becomes one detail line with the
                // entity decoded to "&".
                Assert.Equal("New reply", notification.Title);
                Assert.Equal("Your post got a reply & more", notification.AlwaysVisibleDetails.Single());
                // Single also fails if the token path was requested more than once.
                Assert.Equal("Bearer tok", community.Requests.Single(r => r.Path == "/api/auth/token").Headers["Authorization"]);
                Assert.Equal("Bearer ct-1", community.Requests.Single(r => r.Path.StartsWith("/api/notifications?")).Headers["Authorization"]);
            }
        }

        /// <summary>
        /// Configuration stub whose AppSettings holds only the CommunityUrl key, pointing at the
        /// fake server; NameValueCollection yields null for any other key.
        /// </summary>
        private sealed class Configuration : IConfigurationManager
        {
            public Configuration(string communityUrl) => AppSettings = new NameValueCollection { { "CommunityUrl", communityUrl } };

            public NameValueCollection AppSettings { get; }

            public int GetMaxBatchTaskThreadCount() => 1;
        }
    }
}
