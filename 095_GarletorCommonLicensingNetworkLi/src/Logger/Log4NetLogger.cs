/*
 * Adapts Microsoft.Extensions.Logging calls to a log4net logger of the same category name, looked
 * up in the logger repository of this assembly. Trace and Debug both go to log4net's Debug level,
 * Information to Info, Warning to Warn, Error to Error and Critical to Fatal. Any other level,
 * such as None, counts as disabled and writes nothing. Log checks IsEnabled before calling the
 * formatter, so a message is only built when it will be written.
 */
using System;
using log4net;
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Logger
{
    /// <summary>
    /// ILogger that writes to the log4net logger of the same category.
    /// </summary>
    internal class Log4NetLogger : ILogger
    {
        private readonly ILog _log;

        public Log4NetLogger(string categoryName)
        {
            // log4net resolves the logger through the repository tied to this assembly, so this
            // assembly's log4net configuration decides what is written.
            _log = LogManager.GetLogger(typeof(Log4NetLogger).Assembly, categoryName);
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            // No scope is kept; a using block over the null result is still valid C#.
            return null;
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            switch (logLevel)
            {
                case LogLevel.Trace:
                case LogLevel.Debug:
                    return _log.IsDebugEnabled;
                case LogLevel.Information:
                    return _log.IsInfoEnabled;
                case LogLevel.Warning:
                    return _log.IsWarnEnabled;
                case LogLevel.Error:
                    return _log.IsErrorEnabled;
                case LogLevel.Critical:
                    return _log.IsFatalEnabled;
                default:
                    // LogLevel.None and any undefined value land here, so Log returns before
                    // formatting.
                    return false;
            }
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel))
            {
                return;
            }

            // The exception goes to log4net as a separate argument as well as being passed to the
            // formatter.
            var message = formatter(state, exception);
            switch (logLevel)
            {
                case LogLevel.Trace:
                case LogLevel.Debug:
                    _log.Debug(message, exception);
                    break;
                case LogLevel.Information:
                    _log.Info(message, exception);
                    break;
                case LogLevel.Warning:
                    _log.Warn(message, exception);
                    break;
                case LogLevel.Error:
                    _log.Error(message, exception);
                    break;
                case LogLevel.Critical:
                    _log.Fatal(message, exception);
                    break;
            }
        }
    }
}
