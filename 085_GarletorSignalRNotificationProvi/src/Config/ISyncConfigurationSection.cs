/*
 * Hub settings the client needs: name, URL root, combined URL and connection timeout.
 */
namespace Garletor.SignalR.NotificationProvider.Config
{
    public interface ISyncConfigurationSection
    {
        string HubName { get; }
        string HubUrlRoot { get; }
        string HubUrl { get; }
        int HubConnectionTimeout { get; }
    }
}
