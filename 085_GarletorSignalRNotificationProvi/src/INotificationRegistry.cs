/*
 * Contract for registering an IMessage handler with a notification source.
 */
using Garletor.SignalR.NotificationProvider.Messages;

namespace Garletor.SignalR.NotificationProvider
{
    public interface INotificationRegistry
    {
        void Register(IMessage msg);
    }
}
