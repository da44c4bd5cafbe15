using System;
using System.Configuration;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// Static class for accessing application configuration settings
	/// </summary>
	public static class Configuration
	{
		private const int TmxImportTimeoutInMinutesDefault = 60;
		private const int GSServicePollingIntervalInMillisecondsDefault = 3000;

		private static int _tmxImportTimeoutInMinutes;
		private static int _gsServicePollingIntervalInMilliseconds;

		public static int TmxImportTimeoutInMinutes
		{
			get
			{
				// Zero means "not read yet", so a configured value of 0 is never cached: the
				// setting is read again on every access and still returns 0.
				if (_tmxImportTimeoutInMinutes == 0)
				{
					// Initialize the configuration setting from the app settings file
					string s = ConfigurationManager.AppSettings["TmxImportTimeoutInMinutes"];
					// A non-numeric value makes Convert.ToInt32 throw on every access, because
					// nothing is cached.
					_tmxImportTimeoutInMinutes = String.IsNullOrEmpty(s)
						? TmxImportTimeoutInMinutesDefault
						: Convert.ToInt32(s);
				}

				return _tmxImportTimeoutInMinutes;
			}
		}

		public static int GSServicePollingIntervalInMilliseconds
		{
			get
			{
				if (_gsServicePollingIntervalInMilliseconds == 0)
				{
					// Initialize the configuration setting from the app settings file
					var s = ConfigurationManager.AppSettings["TmxImportGSServicePollingIntervalInMilliseconds"];					
					// The default of 3000 ms means polling every 3 seconds.
					_gsServicePollingIntervalInMilliseconds = String.IsNullOrEmpty(s)
						? GSServicePollingIntervalInMillisecondsDefault
						: Convert.ToInt32(s);
				}

				return _gsServicePollingIntervalInMilliseconds;
			}
		}
	}
}
