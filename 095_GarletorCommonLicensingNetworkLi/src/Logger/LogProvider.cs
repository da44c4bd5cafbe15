/*
 * Gives static access to one shared logger factory. Whichever of the three methods runs first
 * creates the factory and adds the log4net provider to it. Every later call, from any method,
 * reuses that factory.
 */
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Logger
{
	public static class LogProvider
	{
		/// <summary>
		/// Stays null until the first call to any method below, and is never reset afterwards.
		/// </summary>
		private static ILoggerFactory factoryInstance;

		public static ILoggerFactory GetLoggerFactory()
		{
			if (factoryInstance == null)
			{
				factoryInstance = new LoggerFactory();
				factoryInstance.AddLog4Net();
			}

			return factoryInstance;
		}

		public static ILogger<T> GetLogger<T>()
		{
			if (factoryInstance == null)
			{
				factoryInstance = new LoggerFactory();
				factoryInstance.AddLog4Net();
			}

			return factoryInstance.CreateLogger<T>();
		}

		public static ILogger GetLogger(string categoryName)
		{
			if (factoryInstance == null)
			{
				factoryInstance = new LoggerFactory();
				factoryInstance.AddLog4Net();
			}

			return factoryInstance.CreateLogger(categoryName);
		}
	}

}
