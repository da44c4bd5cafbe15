/*
 * Drives the two status bar labels through mocks. The synchronization label is created against a
 * mocked UI factory, studio and server manager, then fed synchronization events in order. The user
 * label's static GetText is read against the identity cache before and after credentials are
 * stored. The studio's Invoke is set up to call the delegate at once, so any work the label hands
 * to it runs immediately on the test thread.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Platform.Interfaces.Timers;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.ProjectServerPlugin;
using Moq;
using Xunit;

namespace ProjectServer.Tests
{
    /// <summary>
    /// The status bar labels the project server's start-up action adds to the window: the synchronization's progress
    /// and errors, and the user signed in to the current project's server.
    /// </summary>
    public class StatusBarTests
    {
        [Fact]
        public void A_synchronization_that_fails_on_a_project_shows_the_error_in_the_label()
        {
            var label = new Mock<ICommandBarLabel>();
            // SetupAllProperties makes Text and ToolTipText keep whatever the label code assigns,
            // so the asserts read back the last values written.
            label.SetupAllProperties();
            var ui = Mock.Of<IInternalUIFactory>(f => f.CreateStatusBarLabel(It.IsAny<string>()) == label.Object);
            var studio = new Mock<IStudio>();
            studio.Setup(s => s.Invoke(It.IsAny<Delegate>(), It.IsAny<object[]>())).Returns((Delegate d, object[] args) => d.DynamicInvoke(args));
            var manager = new Mock<ICommuteServerManager>();
            // The timer factory hands out an inert timer mock, so nothing time-based fires during
            // the test.
            var timers = Mock.Of<ITimerWrapperFactory>(f => f.GetTimer() == Mock.Of<ITimerWrapper>());

            new SynchronizationStatusBarLabel(timers).Create(ui, studio.Object, manager.Object);
            // Events are raised as start, one failing operation, then complete, so the error falls
            // between start and complete.
            manager.Raise(m => m.SyncStart += null, new SyncEventArgs(true));
            manager.Raise(m => m.SyncOperation += null, new SyncOperationEventArgs(false, SyncOperationStatus.Error, "Synchronizing Book", new InvalidOperationException("The server is down")));
            manager.Raise(m => m.SyncComplete += null, new SyncEventArgs(true));

            Assert.Equal("Synchronization completed with errors", label.Object.Text);
            Assert.Contains("Synchronizing Book: The server is down", label.Object.ToolTipText);
        }

        [Fact]
        public void The_user_label_names_the_user_signed_in_to_the_current_projects_server()
        {
            // The cache has no credentials for this server yet, as the first assert shows.
            var cache = ServerProjectsTests.Container().GetInstance<IIdentityInfoCache>();
            var publication = Mock.Of<IPublishProjectOperation>(p => p.UnqualifiedServerUri == new Uri("http://gs.example.com/"));
            var project = Mock.Of<IProject>(p => p.IsPublished && p.PublishProjectOperation == publication);

            Assert.Equal("Not signed in to gs.example.com", LoggedOnUserStatusBarLabel.GetText(project, cache));
            cache.SetCredentials("http://gs.example.com/", new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser), false);
            Assert.Equal("ann on gs.example.com", LoggedOnUserStatusBarLabel.GetText(project, cache));
            // A project mock with no publication set up gives an empty text.
            Assert.Equal("", LoggedOnUserStatusBarLabel.GetText(Mock.Of<IProject>(), cache));
        }
    }
}
