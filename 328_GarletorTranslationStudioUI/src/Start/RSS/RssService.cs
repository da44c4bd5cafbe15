/*
 * Shows desktop notifications for feed items published since the last check.
 * RegisterToStartUpEvent subscribes to LicenseActivated unless the user opted out. Each activation
 * runs CheckRssAsync on a thread-pool task. That method fetches the feed XML, notifies for each
 * item whose pubDate is newer than the stored timestamp, and then writes the current UTC time to a
 * file under the app data folder. Any error is logged and leaves the stored timestamp unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Services.Updater;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Events;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.UI.Start.Settings;
using Garletor.Versioning;

namespace Garletor.TranslationStudio.UI.Start.RSS
{
	public class RssService : IRssService
	{
		private const string RssLastReadFile = "lastread.txt";
		private readonly IRssFeedInfo _rssFeedInfo;
		private readonly IFile _file;
		private readonly IDirectory _directory;
		private readonly INotificationShower _notificationShower;
		private readonly ILogger<RssService> _logger;
		private readonly IUserSettingsService _userSettingsService;
		private readonly IEventAggregator _eventAggregator;

		// for testability
		internal Func<Task<string>> _rssXmlProvider;
		private Task _backgroundTask;

		public RssService(
		IRssFeedInfo rssFeedInfo,
		IFile file,
		IDirectory directory,
		INotificationShower notificationShower,
		ILogger<RssService> logger,
		IUserSettingsService userSettingsService,
		IEventAggregator eventAggregator
		)
		{
			_rssFeedInfo = rssFeedInfo;
			_file = file;
			_directory = directory;
			_notificationShower = notificationShower;
			_logger = logger;
			_userSettingsService = userSettingsService;
			_eventAggregator = eventAggregator;

			_rssXmlProvider = GetRssDocumentAsync;
		}

		public void RegisterToStartUpEvent()
		{
			var settings = _userSettingsService.UserSettings.GetSettingsGroup<StartSettings>();
			// The opt-out setting is read only here, so changing it later has no effect on a
			// subscription that already exists.
			if (settings is not null && !settings.OptOutFromRssNotifications)
			{
				_eventAggregator.GetEvent<LicenseActivated>().Subscribe(InitializeInternal);
			}
		}

		private void InitializeInternal(LicenseActivated a)
		{
			// An activation is ignored while the previous check is still running, so checks never
			// overlap and the same items are not notified twice at once.
			if (_backgroundTask is not null && !_backgroundTask.IsCompleted)
			{
				return;
			}

			_backgroundTask = Task.Run(async () => { await CheckRssAsync(); });
		}

		internal async Task CheckRssAsync()
		{
			var sinceDate = LoadLastRead();
			try
			{
				string rssXml = await _rssXmlProvider.Invoke();

				var rssDoc = new XmlDocument();
				// Turns off resolution of external entities and DTDs, so loading the text cannot
				// fetch other resources.
				rssDoc.XmlResolver = null;
				rssDoc.LoadXml(rssXml);
				var itemNodes = rssDoc.SelectNodes("//item");

				foreach (XmlNode rssNode in itemNodes)
				{
					var dateNode = rssNode.SelectSingleNode("pubDate");
					// Items with a missing or unparsable pubDate are skipped. TryParse uses the
					// current culture.
					if (dateNode?.InnerText != null && DateTime.TryParse(dateNode.InnerText, out var itemDate))
					{
						// Only items strictly newer than the stored time are shown, so an item
						// stamped exactly at that time is skipped.
						if (itemDate.ToUniversalTime() > sinceDate)
						{
							var totalNode = rssNode.SelectSingleNode("title");
							var descriptionNode = rssNode.SelectSingleNode("description");
							var linkNode = rssNode.SelectSingleNode("link");
							// A missing description becomes an empty detail line, and a missing
							// link is replaced by the feed address in ShowNotification.
							ShowNotification(totalNode.InnerText, descriptionNode?.InnerText ?? string.Empty, linkNode?.InnerText);
						}
					}
				}

				// The timestamp is saved only after every item has been processed. A failure
				// earlier leaves the old timestamp, so the same items are notified again on the
				// next check.
				SaveLastRead(DateTime.UtcNow);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error checking RSS feed.");
			}
		}

		private void ShowNotification(string title, string message, string link)
		{
			var notificationId = Guid.NewGuid();
			var groupId = "RssGroup";
			OpenLinkCommand notificationCommand = new OpenLinkCommand(link ?? _rssFeedInfo.RssFeedUrl)
			{
				CommandData = new Desktop.Platform.Implementation.Notifications.Commands.NotificationCommandData()
				{
					CommandText = StringResources.Rss_Notifications_OpenLink
				},
			};
			// Each item becomes its own notification, but all of them share one group id, so they
			// appear under one group title and can be cleared together.
			_notificationShower
				.Create(title, notificationId)
				.WithAlwaysVisibleDetails(new List<string> { message })
				.WithLinkAction(notificationCommand)
				.WithClearAction(groupId);
			_notificationShower.Show(groupId, StringResources.Rss_Notifications_GroupTitle);
		}

		private async Task<string> GetRssDocumentAsync()
		{
			var url = _rssFeedInfo.RssFeedUrl;
			// Creates a new HttpClient for each fetch and disposes it afterwards.
			using (var httpClient = new HttpClient())
			{
				return await httpClient.GetStringAsync(url);
			}
		}

		internal DateTime LoadLastRead()
		{
			try
			{
				// Reads the timestamp in the invariant-culture format that SaveLastRead writes.
				return DateTime.Parse(_file.ReadAllText(Path.Combine(GetPath(), RssLastReadFile)), System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				// If the file is missing or unreadable, the cutoff is one year ago, so the first
				// check shows items from the past year.
				return DateTime.UtcNow.AddYears(-1);
			}
		}

		private void SaveLastRead(DateTime lastRead)
		{
			// The folder may not exist before the first save, so it is created here when needed.
			var rssDir = GetPath();
			if (!_directory.Exists(rssDir))
			{
				_directory.CreateDirectory(rssDir);
			}
			_file.WriteAllText(Path.Combine(rssDir, RssLastReadFile), lastRead.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		private static string GetPath()
		{
			return Path.Combine(VersionedPaths.CompanyAppDataPath, "Rss", "TelvoDex.exe");
		}
	}
}
