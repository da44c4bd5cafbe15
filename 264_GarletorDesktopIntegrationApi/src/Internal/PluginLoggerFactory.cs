/*
 * Creates plugin loggers by asking the wrapped ILoggerFactory for a logger with the given category
 * name and wrapping it in PluginLog.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.IntegrationApi.Interfaces;

namespace Garletor.Desktop.IntegrationApi.Internal
{
    internal class PluginLoggerFactory : IPluginLoggerFactory
    {
        private readonly ILoggerFactory _internalLogingFactory;
        /// <summary>
        /// Only stores the factory; loggers are created on demand.
        /// </summary>
        public PluginLoggerFactory(ILoggerFactory loggingFactory)
        {
            _internalLogingFactory = loggingFactory;
        }
        public IPluginLog GetLogger(string name)
        {
            // Each call returns a new wrapper.
            var logger = _internalLogingFactory.CreateLogger(name);
            return new PluginLog(logger);
        }
    }
}
