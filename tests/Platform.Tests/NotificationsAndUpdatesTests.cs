/*
 * Drives the notifications service and the update checker through the event aggregator and checks
 * what they publish. The notifications test takes its container from
 * PlatformModuleTests.CreateContainer. It publishes add, clear and remove events in order and
 * checks the groups and the change count after each step. The update test writes a shell script
 * into a temporary folder to act as the update client and points the settings at it through the
 * Configuration double. It then waits on PublishedNotifications for what each UpdateChecker
 * publishes on its own event aggregator, and deletes the folder whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Garletor.Desktop.Platform.Implementation.Notifications;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Implementation.Services.Updater;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Services;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// The notifications service keeps the groups that the notification events build, and the
    /// update checker runs the update client its settings name and publishes what it found.
    /// </summary>
    public class NotificationsAndUpdatesTests
    {
        [Fact]
        public void NotificationsServiceKeepsTheGroupsTheEventsBuild()
        {
            var container = PlatformModuleTests.CreateContainer();
            var events = container.GetInstance<IEventAggregator>();
            var service = container.GetInstance<INotificationsService>();
            var changes = new List<NotificationsChangedEvent>();
            // Subscribing before the service registers for its events means no change raised by
            // the publishes below can be missed.
            events.GetEvent<NotificationsChangedEvent>().Subscribe(changes.Add);
            service.RegisterEvents();

            var first = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications { Id = Guid.NewGuid(), Title = "Task done" };
            var second = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications { Id = Guid.NewGuid(), Title = "Files merged" };
            events.Publish(new AddNotificationOrCreateGroupEvent("Tasks", first, "Task notifications"));
            // This uses the same group key with a new notification. The group keeps the title from
            // the first event, so the later titles are never used.
            events.Publish(new AddNotificationOrCreateGroupEvent("Tasks", second, "ignored"));
            // Re-adding the first notification still leaves two notifications, yet the change
            // count below is three, one per publish.
            events.Publish(new AddNotificationOrCreateGroupEvent("Tasks", first, "ignored"));

            var group = service.GroupNotifications.Single();
            Assert.Equal("Task notifications", group.Title);
            // The expected order has the later notification, second, before the first.
            Assert.Equal(new[] { "Files merged", "Task done" }, group.Notifications.Select(n => n.Title));
            Assert.Equal(2, service.TotalNotifications);
            Assert.Equal(3, changes.Count);

            // The clear action of a notification removes it; the last one takes its group along.
            new ClearNotificationAction("Tasks", first.Id).Execute(null);
            // This id is not in the group. The clear action has already brought the count down to
            // one, and this removal takes nothing more.
            events.Publish(new RemoveNotificationFromNotificationGroupEvent("Tasks", Guid.NewGuid()));
            Assert.Equal(1, service.TotalNotifications);
            events.Publish(new RemoveNotificationFromNotificationGroupEvent("Tasks", second.Id));
            Assert.Empty(service.GroupNotifications);
            // The clear action and the two removals add only two changes, five in all, so one of
            // those three steps announces nothing.
            Assert.Equal(5, changes.Count);

            // A converter with nothing to announce gives no group; nothing changes.
            events.Publish(new AddGroupNotificationEvent(null));
            // A null group creates nothing, and the count staying at five shows no change event
            // either.
            Assert.Empty(service.GroupNotifications);
            Assert.Equal(5, changes.Count);
        }

        [Fact]
        public void UpdateCheckerPublishesWhatTheUpdateClientFound()
        {
            var folder = Path.Combine(Path.GetTempPath(), "g4-update-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var client = Path.Combine(folder, "update-client.sh");
                // The script fails unless its first argument is /download, and it writes an update
                // description with one product to the path in its second argument. The assertions
                // below therefore pass only if the checker calls the client that way.
                File.WriteAllText(client, "#!/bin/sh\n[ \"$1\" = \"/download\" ] || exit 1\n" +
                    "printf '<UpdateInfo><KBArticle>https://localhost/kb</KBArticle><Product><Name>Studio</Name><CurrentVersion>1.0</CurrentVersion><UpdateVersion>1.1</UpdateVersion><FileSize>2 MB</FileSize></Product></UpdateInfo>' > \"$2\"\n");
                // The script runs through its shebang line, which needs the execute bit, and
                // WaitForExit makes sure the bit is set before the checker starts the script.
                Process.Start("chmod", "+x \"" + client + "\"").WaitForExit();
                var found = Path.Combine(folder, "FilteredUpdate.xml");
                // With AutomaticallyDownloadUpdate set, the automatic check must pass /download,
                // or the script exits with an error and writes nothing.
                var settings = new UpdateSettings(new InMemoryUserSettings(), new Configuration(client, found)) { AutomaticallyDownloadUpdate = true };
                var checker = CreateChecker(settings, out var published);

                checker.AutomaticUpdateCheck();

                // Publishing may happen off the test thread, so the test waits up to ten seconds
                // for the first notification.
                Assert.True(published.Wait(10000));
                var notification = published.Notifications.Single();
                Assert.True(notification.IsUpdateAvailable);
                Assert.Equal("1.1", notification.UpdateInformation.Products.Single().UpdateVersion);
                // The product's file size of 2 MB comes back from GetTotalFileSize as 2.0 MB.
                Assert.Equal("2.0 MB", notification.UpdateInformation.GetTotalFileSize());

                // A client that finds nothing (and writes nothing readable) announces no update.
                File.WriteAllText(found, "not xml");
                // Overwriting the found file first stops the earlier result from being read again.
                // The new client exits successfully but writes nothing, so the file stays
                // unreadable.
                File.WriteAllText(client, "#!/bin/sh\nexit 0\n");
                var nothing = CreateChecker(settings, out var publishedNothing);
                nothing.CheckForUpdate(UpdateClientParameters.Check);
                Assert.True(publishedNothing.Wait(10000));
                // A notification is still published when nothing readable was found, but with
                // IsUpdateAvailable false.
                Assert.False(publishedNothing.Notifications.Single().IsUpdateAvailable);

                // Without an update client there is no check at all.
                var missing = CreateChecker(new UpdateSettings(new InMemoryUserSettings(), new Configuration(Path.Combine(folder, "none.sh"), found)), out var publishedMissing);
                missing.AutomaticUpdateCheck();
                // A client path that does not exist turns checking off, and the short wait
                // confirms that nothing is published at all.
                Assert.False(missing.CheckForUpdateEnabled);
                Assert.False(publishedMissing.Wait(500));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Each checker gets its own EventAggregator, so the notifications handed back through
        /// published come from that checker alone.
        /// </summary>
        private static UpdateChecker CreateChecker(UpdateSettings settings, out PublishedNotifications published)
        {
            var events = new EventAggregator();
            published = new PublishedNotifications();
            events.GetEvent<UpdateAvailabilityNotification>().Subscribe(published.Add);
            return new UpdateChecker(settings, new UpdateClientCaller(NullLogger<UpdateClientCaller>.Instance),
                new UpdateInfoReader(settings, NullLogger<UpdateInfoReader>.Instance), events, NullLogger<UpdateChecker>.Instance);
        }

        private class PublishedNotifications
        {
            /// <summary>
            /// The first Add sets this and nothing resets it, so Wait returns at once after that.
            /// </summary>
            private readonly ManualResetEventSlim _published = new ManualResetEventSlim();

            public List<UpdateAvailabilityNotification> Notifications { get; } = new List<UpdateAvailabilityNotification>();

            public void Add(UpdateAvailabilityNotification notification)
            {
                Notifications.Add(notification);
                _published.Set();
            }

            public bool Wait(int milliseconds) => _published.Wait(milliseconds);
        }

        private class Configuration : IConfigurationManager
        {
            public Configuration(string updateClient, string foundFile)
            {
                // The update settings find the client path and the found-file path under these two
                // keys.
                AppSettings = new NameValueCollection { { "UpdateClientFilePath", updateClient }, { "FilteredUpdateFilePath", foundFile } };
            }

            public NameValueCollection AppSettings { get; }

            public int GetMaxBatchTaskThreadCount() => 1;
        }
    }
}
