/*
 * Exposes a typed ILogger<T> by wrapping the logger that the given factory creates for category T.
 * Every scope, level check and log call is passed unchanged to that inner logger, so filtering and
 * output follow the factory's providers.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Logger
{
	internal class Log4NetLoggerAdapter<T> : ILogger<T>
	{
		private readonly ILogger _adaptee;

		public Log4NetLoggerAdapter(ILoggerFactory factory)
		{
			_adaptee = factory.CreateLogger<T>();
		}

		public IDisposable BeginScope<TState>(TState state)
		{
			return _adaptee.BeginScope(state);
		}

		public bool IsEnabled(LogLevel logLevel)
		{
			return _adaptee.IsEnabled(logLevel);
		}

		public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
		{
			_adaptee.Log(logLevel, eventId, state, exception, formatter);
		}
	}
}
