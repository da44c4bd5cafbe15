/*
 * Pings the StudioBFF service on a timer while the user is logged in to Language Cloud. Start
 * reads the interval from ConnectionCheckSettings, multiplies it by 1000 and starts the
 * thread-pool timer with CheckConnectivity as its callback. Stop halts that timer and Dispose
 * releases it. The timer is obtained once, in the constructor.
 */
using System;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Timers;

namespace Garletor.TranslationStudio.LanguageCloud.Connectivity
{
	public class ConnectionChecker : IConnectionChecker, IDisposable
	{
		private readonly IThreadPoolTimer _timer;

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
			// With the default setting of 30 the timer is started with 30 * 1000 = 30000.
			var interval = _userSettingsService.UserSettings.GetSettingsGroup<ConnectionCheckSettings>().ConnectionCheckInterval * MillisecondsRatio;
			_timer.Start(CheckConnectivity, interval, null);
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

		private void CheckConnectivity(object state)
		{
			// When the user is not logged in, the tick does nothing and no client is built.
			if (_languageCloudService.IsLoggedIn())
			{
				// A new client is built on every tick, and the ?. below skips the ping if the
				// builder returns null.
				var studioBffService = _apiClientBuilder
					.BuildDefault<IStudioBFFService, StudioBFFService>();
				state = studioBffService?.Ping();
			}
		}
	}
}
