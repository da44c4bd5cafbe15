/*
 * Fetches the community's notifications for the signed-in user and remembers how far it has got.
 * It checks sign-in, then gets or renews the community token through the client and stores it back
 * on the credentials provider. It asks for notifications after the saved LastNotificationDate,
 * converts the JSON to notifications and moves that date forward to the newest one returned. The
 * settings object is changed in place and then saved, so the date survives restarts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Settings.Interface;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service
{
	/// <summary>
	/// Gets the community's token for the user's cloud token when it has none or it expired, asks for the
	/// notifications after the last one shown, and keeps the date of the newest.
	/// </summary>
	public class NotificationsProvider : INotificationsProvider
	{
		private readonly ICredentialsProvider _credentialsProvider;
		private readonly ICommunityClient _communityClient;
		private readonly ICommunityDataTransformer _communityDataTransformer;
		private readonly ICommunitySettingsService _communitySettingsService;

		public NotificationsProvider(ICredentialsProvider credentialsProvider, ICommunityClient communityClient,
			ICommunityDataTransformer communityDataTransformer, ICommunitySettingsService communitySettingsService)
		{
			_credentialsProvider = credentialsProvider;
			_communityClient = communityClient;
			_communityDataTransformer = communityDataTransformer;
			_communitySettingsService = communitySettingsService;
		}

		public async Task<List<CommunityNotification>> GetNewNotificationsAsync()
		{
			if (!_credentialsProvider.IsUserSignedIn)
			{
				return new List<CommunityNotification>();
			}

			// The token is cached on the credentials provider, so it is fetched only when missing
			// or expired; a refused one leaves null there and the next call asks again.
			if (_credentialsProvider.CommunityToken == null || _credentialsProvider.CommunityToken.IsExpired)
			{
				_credentialsProvider.CommunityToken = await _communityClient.GetCommunityTokenAsync(_credentialsProvider.LanguageCloudToken).ConfigureAwait(false);
				if (_credentialsProvider.CommunityToken == null)
				{
					return new List<CommunityNotification>();
				}
			}

			var settings = _communitySettingsService.Settings;
			var json = await _communityClient.GetNotificationsAsync(_credentialsProvider.CommunityToken, settings.LastNotificationDate).ConfigureAwait(false);
			// The date is checked again here: a notification dated exactly at the stored date was
			// already shown last time and is dropped. With the stored date at 10:00 and answers
			// dated 10:00, 10:05 and 10:07, only the last two are returned.
			var notifications = _communityDataTransformer.ToNotifications(json)
				.Where(notification => notification.Date > settings.LastNotificationDate)
				.ToList();
			if (notifications.Count > 0)
			{
				// Saved only when something is new; 10:07 in the example becomes the next lower
				// bound.
				settings.LastNotificationDate = notifications.Max(notification => notification.Date);
				_communitySettingsService.Save();
			}

			return notifications;
		}
	}
}
