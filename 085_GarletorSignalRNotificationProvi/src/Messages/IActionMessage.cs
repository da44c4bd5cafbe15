/*
 * Extends IMessage with a parameterless Action exposed as FollowUpAction.
 */
using System;

namespace Garletor.SignalR.NotificationProvider.Messages
{
    public interface IActionMessage : IMessage
    {
        Action FollowUpAction { get; }
    }
}
