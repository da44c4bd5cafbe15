using System;
using System.Threading.Tasks;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Microsoft.Extensions.Logging;
using MideLix.PushNotificationProvider;
using MideLix.PushNotificationProvider.Messages;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
	/// <summary>
	/// Handles the "AccessTokenRefresh" push message, which the hub sends before the connection's
	/// token expires: the cloud sign-in refreshes its token and the hub is given the new one. It
	/// names no project, so it is handled at once.
	/// </summary>
	public class AccessTokenRefreshMessage : IMessage
	{
		private readonly ILanguageCloudService _languageCloudService;
		private readonly ISignalRClient _signalRClient;
		private readonly ILogger<AccessTokenRefreshMessage> _logger;

		public AccessTokenRefreshMessage(ILanguageCloudService languageCloudService, ISignalRClient signalRClient, ILogger<AccessTokenRefreshMessage> logger)
		{
			_languageCloudService = languageCloudService;
			_signalRClient = signalRClient;
			_logger = logger;
		}

		public string Key => "AccessTokenRefresh";

		public bool CanProcessFor(Guid guid) => true;

		public Guid GetTargetId(string payload) => Guid.Empty;

		public async Task ProcessAsync(string payload)
		{
			_logger.LogInformation($"Processing {Key} message");
			if (await _languageCloudService.RefreshAccessTokenAsync().ConfigureAwait(false))
			{
				await _signalRClient.UpdateAccessTokenAsync(_languageCloudService.AccessToken).ConfigureAwait(false);
			}
		}
	}
}
