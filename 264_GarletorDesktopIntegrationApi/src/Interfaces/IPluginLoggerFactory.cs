namespace Garletor.Desktop.IntegrationApi.Interfaces
{
    /// <summary>
    /// Factory to create loggers, allows a plugin to create it's own logs as well as write to the Studio default log file
    /// </summary>
    public interface IPluginLoggerFactory
    {
        /// <summary>
        /// Get or create a new logger.
        /// </summary>
        /// <param name="name">the name of the log</param>
        /// <returns>a plugin logger</returns>
        IPluginLog GetLogger(string name);
    }
}
