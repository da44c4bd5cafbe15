/*
 * Adapts the plugin logging interface onto a Microsoft.Extensions.Logging ILogger, mapping Debug,
 * Info, Warn, Error and Fatal to LogDebug, LogInformation, LogWarning, LogError and LogCritical.
 * Object messages become text through ToString. The Format variants build the text with
 * string.Format first, so the logger receives a finished message rather than a template with
 * arguments.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.IntegrationApi.Interfaces;

namespace Garletor.Desktop.IntegrationApi.Internal
{
    internal class PluginLog : IPluginLog
    {
        private readonly ILogger _internalLogger;
        public PluginLog(ILogger log)
        {
            _internalLogger = log;
        }

        public void Debug(object message)
        {
            // A null message throws NullReferenceException here, before anything is logged.
            _internalLogger.LogDebug(message.ToString());
        }

        public void DebugFormat(string format, params object[] args)
        {
            // Formatting runs even when debug logging is disabled. A format such as "{0} of {1}"
            // given only one argument throws FormatException.
            _internalLogger.LogDebug(string.Format(format, args));
        }

        public void Error(object message)
        {
            _internalLogger.LogError(message.ToString());
        }

        public void Error(object message, Exception exception)
        {
            // The exception is passed separately so the logger can record it alongside the
            // message.
            _internalLogger.LogError(exception, message.ToString());
        }

        public void ErrorFormat(string format, params object[] args)
        {
            _internalLogger.LogError(string.Format(format, args));
        }

        public void Fatal(object message)
        {
            _internalLogger.LogCritical(message.ToString());
        }

        public void Fatal(object message, Exception exception)
        {
           _internalLogger.LogCritical(exception, message.ToString());
        }

        public void FatalFormat(string format, params object[] args)
        {
            _internalLogger.LogCritical(string.Format(format, args));
        }

        public void Info(object message)
        {
            _internalLogger.LogInformation(message.ToString());
        }

        public void Info(object message, Exception exception)
        {
            _internalLogger.LogInformation(exception, message.ToString());
        }

        public void InfoFormat(string format, params object[] args)
        {
            _internalLogger.LogInformation(string.Format(format, args));
        }

        public void Warn(object message)
        {
            _internalLogger.LogWarning(message.ToString());
        }

        public void Warn(object message, Exception exception)
        {
            _internalLogger.LogWarning(exception, message.ToString());
        }

        public void WarnFormat(string format, params object[] args)
        {
            _internalLogger.LogWarning(string.Format(format, args));
        }
    }
}
