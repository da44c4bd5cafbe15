namespace Garletor.Desktop.Logger
{
    /// <summary>
    /// Hands out the application's named loggers.
    /// </summary>
    public static class LoggerFactory
    {
        public static ILog GetLogger(string name)
        {
            return new Log(name);
        }
    }
}
