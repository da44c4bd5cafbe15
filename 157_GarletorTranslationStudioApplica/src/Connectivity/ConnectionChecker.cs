/*
 * Pings the StudioBFF service on a thread-pool timer, but only while the user is logged in to the
 * language cloud. The interval comes from the user's connection check settings.
 * ConnectivityWatcher calls Start when the studio goes offline and Stop when it is connected
 * again.
 */
using System;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Timers;

namespace Garletor.TranslationStudio.Application.Connectivity
{
	public class ConnectionChecker : IConnectionChecker, IDisposable
	{
		private readonly IThreadPoolTimer _timer;
		/// <summary>
		/// Read from user settings on every access, so a changed value only takes effect at the
		/// next Start. The settings group defaults to 30 seconds.
		/// </summary>
		private int CheckInterval => _userSettingsService.UserSettings.GetSettingsGroup<ConnectionCheckSettings>().ConnectionCheckInterval;
		private const int MillisecondsRatio = 1000;
		private readonly ILanguageCloudService _languageCloudService;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly IUserSettingsService _userSettingsService;

		public ConnectionChecker(ILanguageCloudService languageCloudService, IApiClientBuilder apiClientBuilder, IUserSettingsService userSettingsService, IThreadPoolTimerFactory timerFactory)
		{
			_languageCloudService = languageCloudService;
			_apiClientBuilder = apiClientBuilder;
			_userSettingsService = userSettingsService;
			_timer = timerFactory.GetTimer();
		}

		public void Start()
		{
			// Converts seconds to milliseconds: the default of 30 becomes 30000.
			_timer.Start(CheckConnectivity, CheckInterval * MillisecondsRatio);
		}

		public void Stop()
		{
			_timer.Stop();
		}

		public void Dispose()
		{
			_timer?.Dispose();
			GC.SuppressFinalize(this);
		}

		private void CheckConnectivity(object s)
		{
			// When the user is not logged in, no API client is built and no ping is sent.
			if (_languageCloudService.IsLoggedIn())
			{
				var apiClient = _apiClientBuilder.Build<IStudioBFFService, StudioBFFService>();
				s = apiClient?.Ping();
			}
		}
	}
}
