/*
 * Error-logging sink; callers pass null when there is no exception.
 */
namespace Garletor.SignalR.NotificationProvider
{
    public interface ILoggerAdapter
    {
        void Error(string v, System.Exception exc);
    }
}
