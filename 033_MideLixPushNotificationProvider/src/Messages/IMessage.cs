using System;
using System.Threading.Tasks;

namespace MideLix.PushNotificationProvider.Messages
{
    public interface IMessage
    {
        /// <summary>
        /// The hub method name that this message's handler is bound to.
        /// </summary>
        string Key { get; }
        Task ProcessAsync(string payload);

        /// <summary>
        /// The project the payload is about (Guid.Empty where it names none).
        /// </summary>
        Guid GetTargetId(string payload);

        /// <summary>
        /// False while the project is not known here yet; the client keeps the payload until
        /// ProcessMessage is called for the project.
        /// </summary>
        bool CanProcessFor(Guid guid);
    }
}
