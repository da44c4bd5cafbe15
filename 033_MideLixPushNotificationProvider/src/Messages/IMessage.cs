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
    }
}
