/*
 * Shows the community's new notifications as desktop notifications. The constructor subscribes to
 * credential changes, starts the credentials provider and the timer, and fires a first check
 * without awaiting it. Later checks come from each timer tick and each credentials change. A check
 * does nothing while notifications are disabled or no user is signed in. Its errors are logged,
 * not rethrown, because no caller awaits it. Dispose detaches both handlers before it disposes the
 * timer and stops the provider.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Settings.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service
{
	public class CommunityNotificationsDisplayer : ICommunityNotificationsDisplayer
	{
		internal const string NotificationGroupKey = "CommunityNotificationsGroup";

		private readonly ICredentialsProvider _credentialsProvider;
		private readonly INotificationsProvider _notificationsProvider;
		private readonly ICommunitySettingsService _communitySettingsService;
		private readonly INotificationShower _notificationShower;
		private readonly ITimer _timer;
		private readonly ILogger<CommunityNotificationsDisplayer> _logger;

		public CommunityNotificationsDisplayer(ICredentialsProvider credentialsProvider, INotificationsProvider notificationsProvider,
			ICommunitySettingsService communitySettingsService, INotificationShower notificationShower, ITimer timer,
			ILogger<CommunityNotificationsDisplayer> logger)
		{
			_credentialsProvider = credentialsProvider;
			_notificationsProvider = notificationsProvider;
			_communitySettingsService = communitySettingsService;
			_notificationShower = notificationShower;
			_timer = timer;
			_logger = logger;

			_credentialsProvider.CredentialsChanged += OnCredentialsChanged;
			_credentialsProvider.Start();
			// The interval is read once, at construction, and clamped to at least one minute. A
			// setting of 0 or -5 gives 60000 ms; the default 60 gives 3600000 ms.
			_timer.Interval = TimeSpan.FromMinutes(Math.Max(1, _communitySettingsService.Settings.CheckIntervalMinutes)).TotalMilliseconds;
			_timer.Elapsed += OnTimerElapsed;
			_timer.Start();
			// This call is discarded, not awaited, so the constructor returns at once. Its
			// exceptions are caught inside ShowNewNotificationsAsync.
			_ = ShowNewNotificationsAsync();
		}

		public async Task ShowNewNotificationsAsync()
		{
			if (!_communitySettingsService.Settings.NotificationsEnabled || !_credentialsProvider.IsUserSignedIn)
			{
				return;
			}

			try
			{
				foreach (var notification in await _notificationsProvider.GetNewNotificationsAsync().ConfigureAwait(false))
				{
					// Each notification gets a new Guid but the same group key, so all of them
					// show under the one community group title.
					_notificationShower.Create(notification.Subject, Guid.NewGuid())
						.WithAlwaysVisibleDetails(new List<string> { notification.Body })
						.WithLinkAction(new OpenCommunityLinkCommand(notification.Url)
						{
							CommandData = new NotificationCommandData { CommandText = StringResources.GoToDALDAVELCommunityLinkAction_Label }
						})
						.WithClearAction(NotificationGroupKey)
						.Show(NotificationGroupKey, StringResources.CommunityNotificationsGroup_Title);
				}
			}
			catch (Exception exception)
			{
				_logger.LogError(exception, "Error while getting the community notifications");
			}
		}

		/// <summary>
		/// Another user's notifications need another community token.
		/// </summary>
		private void OnCredentialsChanged()
		{
			_credentialsProvider.CommunityToken = null;
			_ = ShowNewNotificationsAsync();
		}

		private void OnTimerElapsed(object sender, EventArgs e)
		{
			_ = ShowNewNotificationsAsync();
		}

		public void Dispose()
		{
			// Handlers are detached before the timer is disposed and the provider is stopped,
			// which reverses the constructor's wiring.
			_timer.Elapsed -= OnTimerElapsed;
			_timer.Dispose();
			_credentialsProvider.CredentialsChanged -= OnCredentialsChanged;
			_credentialsProvider.Stop();
		}
	}
}
