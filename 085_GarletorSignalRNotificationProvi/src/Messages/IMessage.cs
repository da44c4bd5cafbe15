/*
 * Handler keyed by hub method name: SignalRClient subscribes Key and passes each string payload to
 * Process.
 */
namespace Garletor.SignalR.NotificationProvider.Messages
{
    public interface IMessage
    {
        string Key { get; }
        void Process(string payload);
    }
}
