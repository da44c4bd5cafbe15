namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// Hands out the application's named loggers as a service.
    /// </summary>
    public interface ILoggingService : IService
    {
        ILog GetLogger(string name);
    }
}
