using System;

namespace Garletor.Desktop.Logger
{
    /// <summary>
    /// Writes a named logger's messages through NLog, the same targets the platform's logger factory uses.
    /// </summary>
    internal class Log : ILog
    {
        private readonly NLog.Logger _logger;

        public Log(string name)
        {
            _logger = NLog.LogManager.GetLogger(name);
        }

        public void Debug(object message) => _logger.Debug(message);

        public void Info(object message) => _logger.Info(message);

        public void Warn(object message) => _logger.Warn(message);

        public void Warn(object message, Exception exception) => _logger.Warn(exception, Convert.ToString(message));

        public void Error(object message) => _logger.Error(message);

        public void Error(object message, Exception exception) => _logger.Error(exception, Convert.ToString(message));
    }
}
