/*
 * Extends IMessage with a text Message property.
 */
namespace Garletor.SignalR.NotificationProvider.Messages
{
    public interface INotificationMessage : IMessage
    {
        string Message { get; }
    }
}
