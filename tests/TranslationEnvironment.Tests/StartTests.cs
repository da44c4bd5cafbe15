/*
 * Drives the start-up parts of the desktop program one at a time. The splash screen is driven
 * through events published on an event aggregator. The news feed reader reads a temporary RSS
 * file. The news service gets its feed text from a replaced delegate. The start page tab
 * configuration reads a temporary XML file. The start settings page is hosted in a form. Tests
 * that read files write them to the temp folder and delete them in a finally block. The news
 * service and settings tests each build their own minimal platform container and take their
 * services from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.UI;
using Garletor.TranslationStudio.UI.Start.RSS;
using Garletor.TranslationStudio.UI.Start.Settings;
using Garletor.TranslationStudio.UI.Start.Splash;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace TranslationEnvironment.Tests
{
	/// <summary>
	/// What the program shows while it starts and on its start page: the splash screen, the news feed
	/// and the start settings.
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void SplashScreenShowsTheStartsMessagesAndTellsTheLauncherWhenTheStartClosedIt()
		{
			// A fresh aggregator keeps the splash's subscriptions within this test. RegisterEvents
			// must come before the publishes below, or those events would reach no handler.
			var eventAggregator = new EventAggregator();
			using (var splash = new SplashScreen { Image = new Bitmap(300, 80) })
			{
				splash.RegisterEvents(eventAggregator);
				// Starting the splash makes its client area as wide as the image (300) and taller
				// than the image's 80 pixels.
				splash.StartSplashScreen();
				Assert.Equal(300, splash.ClientSize.Width);
				Assert.True(splash.ClientSize.Height > 80);

				eventAggregator.Publish(new DisplayMessageOnSplashScreenEvent("Loading plug-ins"));
				Assert.Equal("Loading plug-ins", splash.Message);
				// Hiding and showing only toggle visibility. CloseTriggered stays false through
				// both, so neither counts as the start being ended.
				eventAggregator.Publish(new HideSplashScreenEvent());
				Assert.False(splash.Visible);
				eventAggregator.Publish(new ShowSplashScreenEvent());
				Assert.True(splash.Visible);
				Assert.False(splash.CloseTriggered);

				// The studio ends a start that goes no further (no licence) by closing the splash's form.
				((ISplashScreen)splash).Form.Close();
				// Closing the form sets CloseTriggered for the launcher. The message published
				// afterwards leaves the old text, so the closed splash no longer reacts to the
				// events.
				Assert.True(splash.CloseTriggered);
				eventAggregator.Publish(new DisplayMessageOnSplashScreenEvent("after the end"));
				Assert.Equal("Loading plug-ins", splash.Message);
			}
		}

		[Fact]
		public void NewsFeedReadsTheItemsOfItsChannel()
		{
			// A random file name keeps this file apart from any other run using the temp folder.
			var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".rss");
			// The first item has two titles, and the first has spaces around it; the asserts
			// expect the first title to win, trimmed. The second item has no link or date, only a
			// description.
			File.WriteAllText(path, "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>News</title>" +
				"<item><title> First </title><link>https://news.example/1</link><pubDate>Mon, 01 Jun 2026</pubDate><title>Other</title></item>" +
				"<item><title>Second</title><description>More</description></item></channel></rss>");
			try
			{
				var feed = new RssFeed();
				feed.Load(path);

				Assert.Equal(new[] { "First", "Second" }, feed.Items.Select(i => i.Title));
				Assert.Equal("https://news.example/1", feed.Items[0].Link);
				Assert.Equal("Mon, 01 Jun 2026", feed.Items[0].PublishedDate);
				// An element an item lacks comes back as null, not as an empty string.
				Assert.Null(feed.Items[0].Description);
				Assert.Equal("More", feed.Items[1].Description);
			}
			finally
			{
				// The finally block removes the file even when an assert fails.
				File.Delete(path);
			}
		}

		/// <summary>
		/// A new post of the news feed without the optional link and description is still shown; its link opens the feed.
		/// </summary>
		[Fact]
		public void NewsServiceShowsANewPostWithoutLinkOrDescription()
		{
			// The service keeps the time it last read the feed in the user's folder: here one of the test's own.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "TranslationEnvironment.Tests", Guid.NewGuid().ToString("N")));
			var container = new SimpleInjectorContainerWrapper();
			new Garletor.Desktop.Platform.PlatformModule().MinimumAPIFunctionality(container);
			var eventAggregator = container.GetInstance<IEventAggregator>();
			var shown = new List<INotification>();
			eventAggregator.GetEvent<AddNotificationOrCreateGroupEvent>().Subscribe(e => shown.Add(e.Notification));
			// The service is assembled by hand from the container's services so that its feed
			// delegate can be replaced below.
			var service = new RssService(new RssFeedInfo(container.GetInstance<IResourceService>()), container.GetInstance<IFile>(),
				container.GetInstance<IDirectory>(), container.GetInstance<INotificationShower>(), NullLogger<RssService>.Instance,
				container.GetInstance<IUserSettingsService>(), eventAggregator);
			// The replaced delegate stands in for the download. Its one item has only a title and
			// a publication date of now, in RFC 1123 form ("r"), so it is newer than any read time
			// stored in the fresh folder.
			service._rssXmlProvider = () => Task.FromResult("<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>News</title>" +
				"<item><title>Studio update</title><pubDate>" + DateTime.UtcNow.ToString("r") + "</pubDate></item></channel></rss>");

			// Wait blocks until the check, including publishing the notification, has finished, so
			// shown is filled before the asserts read it.
			service.CheckRssAsync().Wait();

			var notification = Assert.Single(shown);
			Assert.Equal("Studio update", notification.Title);
			// With no description, the details hold one empty string rather than being an empty
			// list.
			Assert.Equal(new[] { string.Empty }, notification.AlwaysVisibleDetails);
			// The link action stays enabled even though the item has no link of its own.
			Assert.True(notification.LinkAction.CanExecute(null));
		}

		[Fact]
		public void StartPageTabConfigurationReadsTheItemsOfASectionAndPassesOverAComment()
		{
			var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
			// The section has an unknown extra element and a comment before its item. The test
			// expects both to be passed over, leaving exactly one item.
			File.WriteAllText(path, "<?xml version=\"1.0\"?><tabs><tab name=\"Learn\"><section id=\"videos\">" +
				"<name>Videos</name><thumb>videos.png</thumb><uri>https://learn.example/</uri><intro>Watch</intro><extra/>" +
				"<items><!-- the first steps --><item><uri>https://learn.example/1</uri><thumb>1.png</thumb><description>Start</description></item></items>" +
				"</section></tab></tabs>");
			try
			{
				var configuration = new TabConfiguration(path);

				// Tabs is keyed by the tab's name attribute.
				TabSectionDescriptor section = configuration.Tabs["Learn"].Sections.Single();
				Assert.Equal("https://learn.example/1", section.Items.Single().Uri);
				Assert.Equal("Start", section.Items[0].Description);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void StartSettingsPageWritesTheOptOutAsItIsTickedAndCancelPutsItBack()
		{
			var container = new SimpleInjectorContainerWrapper();
			new Garletor.Desktop.Platform.PlatformModule().MinimumAPIFunctionality(container);
			var userSettings = container.GetInstance<IUserSettingsService>();
			var settings = userSettings.UserSettings.GetSettingsGroup<StartSettings>();
			// Resetting the setting to false first makes the check box start unticked whatever
			// value was stored before.
			settings.OptOutFromRssNotifications.Value = false;

			using (var form = new Form())
			{
				var page = new StartSettingsPage(userSettings);
				var control = (Control)page.GetControl();
				form.Controls.Add(control);
				// Showing the form creates the window handles of the page's controls before the
				// check box is read.
				form.Show();
				// Find with true searches nested controls by name, so the check box is found
				// however deep the page places it.
				var checkBox = control.Controls.Find("_optOutFromRssNotificationsCheckBox", true).OfType<CheckBox>().Single();
				Assert.False(checkBox.Checked);

				checkBox.Checked = true;
				// Ticking writes straight through to the setting, with no OK step.
				Assert.True(settings.OptOutFromRssNotifications.Value);
				page.Cancel();
				// Cancel restores the value the page started with.
				Assert.False(settings.OptOutFromRssNotifications.Value);
				page.Dispose();
			}
		}
	}
}
