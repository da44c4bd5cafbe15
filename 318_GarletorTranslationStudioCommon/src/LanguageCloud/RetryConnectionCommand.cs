/*
 * Notification command that tries to restore the cloud connection. It shows a status message,
 * ensures a login, then builds the default StudioBFF client and pings it.
 */
using System;
using System.Net;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
	public class RetryConnectionCommand : NotificationCommand
	{
		private readonly ILanguageCloudService     _languageCloudService;
		private readonly IApiClientBuilder         _apiClientBuilder;
		private readonly IStudioWindow             _studioWindow;
		private readonly ILogger<RetryConnectionCommand> _log;

		public RetryConnectionCommand(
			ILanguageCloudService languageCloudService,
			IApiClientBuilder apiClientBuilder,
			IStudioWindow studioWindow,
			ILogger<RetryConnectionCommand> log)
			:base(new NotificationCommandData
			{
				CommandText = StringResources.Connectivy_Retry,
				CommandToolTip = StringResources.Connectivy_Retry
			})
		{
			_languageCloudService = languageCloudService;
			_apiClientBuilder = apiClientBuilder;
			_studioWindow = studioWindow;
			_log = log;
		}

		public override void Execute(object parameter)
		{
			// Any failure in login, client building or ping is logged and swallowed, so Execute
			// does not throw to its caller.
			try
			{
					_studioWindow.StatusMessage = StringResources.Connectivy_TryingToEstablish;
					// ShowLoginDialog set to false means no login window opens during a retry.
					_languageCloudService.EnsureLoggedIn(new LoginInformation{ ShowLoginDialog = false});
					var service = _apiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();
					HttpStatusCode response = service.Ping();
			}
			catch (Exception e)
			{
				_log.LogError(e, "Error while attempting to re-establish cloud connection");
			}
			finally
			{
				// Runs on success and failure alike, so the trying-to-establish text does not stay
				// in the status bar.
				_studioWindow.StatusMessage = string.Empty;
			}
		}
	}
}
