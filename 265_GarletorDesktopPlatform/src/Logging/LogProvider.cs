/*
 * Lazily builds one shared NLog-backed logger provider on the global NLog LogFactory, with message
 * templates and properties captured. It also builds a Microsoft.Extensions.Logging factory whose
 * only provider is that instance. The factory's minimum level is Trace, so every level reaches the
 * provider.
 */
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.Logging
{
	public static class LogProvider
	{
		private static Microsoft.Extensions.Logging.ILoggerFactory FactoryInstance = null;
		private static Microsoft.Extensions.Logging.ILoggerProvider NLogProvider = null;

		public static Microsoft.Extensions.Logging.ILoggerFactory GetLoggerFactory()
		{
			if (FactoryInstance == null)
			{
				// The factory wraps the same provider instance that GetLoggerProvider hands out.
				var logger = GetLoggerProvider();
				FactoryInstance = Microsoft.Extensions.Logging.LoggerFactory.Create(builder =>
				{
					// Removing the default providers leaves NLog as the only sink.
					builder.ClearProviders();
					builder.SetMinimumLevel(Microsoft.Extensions.Logging.LogLevel.Trace);
					builder.AddProvider(logger);
				});
			}

			return FactoryInstance;
		}

		public static Microsoft.Extensions.Logging.ILoggerProvider GetLoggerProvider()
		{
			if (NLogProvider == null)
			{
				NLogProvider = new NLog.Extensions.Logging.NLogLoggerProvider(new NLog.Extensions.Logging.NLogProviderOptions
				{
					CaptureMessageTemplates = true,
					CaptureMessageProperties = true
				},
					NLog.LogManager.LogFactory);
			}

			return NLogProvider;
		}
	}
}
