using System;

namespace Garletor.Desktop.IntegrationApi.Interfaces
{
    /// <summary>
    /// Use this interface to log messages to the log file, please note that when you build your plugin against a
    /// specific Studio version then you must take care that your plugin works with all other versions of Studio, since there should
    /// always be backwards compatibility within each major version, but some interface may not be available on all Studio"s.
    /// Take care when using additions and modification of extension points.
    /// </summary>
    public interface IPluginLog
    {
        /// <summary>
        /// Logs a message on the debug level.
        /// </summary>
        /// <param name="message"></param>
        void Debug(object message);
        /// <summary>
        /// Formats the message as specified and logs it on the debug level.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        void DebugFormat(string format, params object[] args);
        /// <summary>
        /// Logs a message on the info level.
        /// </summary>
        /// <param name="message"></param>
        void Info(object message);
        /// <summary>
        /// Logs an exception on the info level.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        void Info(object message, Exception exception);
        /// <summary>
        /// Formats the message as specified and logs it on the info level
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        void InfoFormat(string format, params object[] args);
        /// <summary>
        /// Logs a message on the warning level.
        /// </summary>
        /// <param name="message"></param>
        void Warn(object message);
        /// <summary>
        /// Logs an exception on the warning level.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        void Warn(object message, Exception exception);
        /// <summary>
        /// Formats the message as specified and logs it on the warning level.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        void WarnFormat(string format, params object[] args);
        /// <summary>
        /// Logs a message on the error level.
        /// </summary>
        /// <param name="message"></param>
        void Error(object message);
        /// <summary>
        /// Logs an exception on the error level.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        void Error(object message, Exception exception);
        /// <summary>
        /// Formats the message as specified and logs it on the error level.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        void ErrorFormat(string format, params object[] args);
        /// <summary>
        /// Logs a message on the fatal level.
        /// </summary>
        /// <param name="message"></param>
        void Fatal(object message);
        /// <summary>
        /// Logs an exception on the fatal level.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        void Fatal(object message, Exception exception);
        /// <summary>
        /// Formats the message as specified and logs it on the fatal level.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        void FatalFormat(string format, params object[] args);
    }
}
