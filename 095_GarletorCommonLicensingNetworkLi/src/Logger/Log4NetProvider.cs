/*
 * Hands out one Log4NetLogger per category name, cached in a concurrent dictionary so that
 * repeated requests for a name return the first instance stored. Disposing empties the cache.
 */
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Logger
{
	internal class Log4NetProvider : ILoggerProvider
	{
		public ILogger CreateLogger(string categoryName)
		{
			return _loggers.GetOrAdd(categoryName, new Log4NetLogger(categoryName));
		}

		public void Dispose()
		{
			_loggers.Clear();
		}

		readonly ConcurrentDictionary<string, Log4NetLogger> _loggers = new ConcurrentDictionary<string, Log4NetLogger>();
	}
}
