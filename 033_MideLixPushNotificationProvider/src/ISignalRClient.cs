using System;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Threading.Tasks;
using MideLix.PushNotificationProvider.Config;
using MideLix.PushNotificationProvider.Messages;

namespace MideLix.PushNotificationProvider
{
    /// <summary>
    /// SetupHubConnection has to be called first; every other member except IsConnected and
    /// DisconnectAsync expects the connection to exist.
    /// </summary>
    public interface ISignalRClient
    {
        /// <summary>
        /// Several messages can be registered, each under its own Key, which is the hub method name
        /// they listen to.
        /// </summary>
        void Register(IMessage message);
        Task<string> SubscribeToProjectChangesAsync(IEnumerable<string> projectIds);
        Task TryConnectToHubAsync();
        void SetupHubConnection(ISyncConfigurationSection config, string accountId, string accessToken, string urlPushNotifications);
        Task DisconnectAsync();
        Task UpdateAccessTokenAsync(string newAccessToken);
        bool IsConnected { get; }

        /// <summary>
        /// Processes the messages kept for a project that was not known when they came in.
        /// </summary>
        void ProcessMessage(Guid projectId);

        /// <summary>
        /// Stops tracking the projects: they are not subscribed again on reconnect and the messages
        /// kept for them are dropped.
        /// </summary>
        void Unregister(IEnumerable<Guid> projectIds);
    }
}
