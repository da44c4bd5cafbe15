/*
 * Exposes a loaded configuration section, which callers must check for null.
 */
using System.Configuration;

namespace Garletor.SignalR.NotificationProvider.Config
{
    public interface ISyncConfigurationLocator
    {
        ConfigurationSection SyncSection { get; }
    }
}
