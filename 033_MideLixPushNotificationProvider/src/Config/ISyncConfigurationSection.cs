/*
 * Settings the push client reads when building its hub connection: the hub's path, a connection
 * timeout, and the minimum level for the connection's own logs.
 */
using Microsoft.Extensions.Logging;

namespace MideLix.PushNotificationProvider.Config
{
    public interface ISyncConfigurationSection
    {
        string HubName { get; }
        int HubConnectionTimeout { get; }
        LogLevel LogLevel { get; }
    }
}
