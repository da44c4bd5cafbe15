/*
 * Wraps a SignalR hub connection built from the sync configuration. Incoming hub calls are routed
 * to IMessage handlers and to a message-box notifier. The constructor builds the connection
 * without starting it, and TryConnectToHub starts it under a timeout. Register and UnRegister add
 * or remove handlers by Key. Failures while building or starting the connection are logged and
 * swallowed, so callers never see an exception from them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;
using Garletor.Desktop.Platform.Services;
using Garletor.SignalR.NotificationProvider.Config;
using Garletor.SignalR.NotificationProvider.Messages;

namespace Garletor.SignalR.NotificationProvider
{
    public class SignalRClient
    {
        private readonly ISyncConfigurationSection _config;
        private readonly ILoggerAdapter            _logger;
        private readonly IMessageService           _messageService;
        /// <summary>
        /// Stays null when the configuration is missing or the build threw, so Register, UnRegister
        /// and Dispose use null checks.
        /// </summary>
        private          HubConnection             _connection;

        public SignalRClient(
            ILoggerAdapter logger,
            ISyncConfigurationLocator configLocator,
            IMessageService messageService)
        {
            _logger         = logger;
            _messageService = messageService;

            // Without a sync section, _config and _connection stay null and later calls skip the
            // hub work.
            if (configLocator.SyncSection == null)
            {
                _logger.Error("Failed to initialize push - notifications: Sync service configuration missing", null);
                return;
            }

            // The cast ties this client to SyncConfigurationSection; a section of another type
            // throws InvalidCastException out of the constructor.
            _config = (SyncConfigurationSection)configLocator.SyncSection;
            SetupHubConnection();
        }

        /// <summary>
        /// Returns a Task and the class declares no IDisposable, so callers must call and await
        /// this explicitly.
        /// </summary>
        public async Task Dispose()
        {
            if (_connection != null) await _connection.DisposeAsync();
        }

        public void Register(IMessage message)
        {
            // Works before or after the connection starts. With no connection the call is silently
            // ignored, and registering a Key twice adds a second handler, so both run.
            _connection?.On<string>(message.Key, payload => { message.Process(payload); });
        }

        public async Task TryConnectToHub()
        {
            if (_config == null) return;
            await TryStartConnection(_config.HubConnectionTimeout);
        }

        public void UnRegister(IMessage message)
        {
            // Removes every handler for that Key, including the SendNotification default if that
            // name is passed.
            _connection?.Remove(message.Key);
        }

        private void AddDefaultRegistrations()
        {
            // Default handler: the hub method SendNotification shows its text through the message
            // service.
            _connection.On<string>("SendNotification", text =>
            {
                ShowNotificationInMessageBoxForDemoPurposes(text);
            });
        }

        private void SetupHubConnection()
        {
            try
            {
                _connection = new HubConnectionBuilder()
                    .WithUrl(_config.HubUrl)
                    .Build();

                AddDefaultRegistrations();
            }
            catch (Exception exc)
            {
                Constants.LogExceptionInDebugOutput(exc);
                _logger.Error("Error when connecting to SignalR server ", exc);
            }
        }

        private void ShowNotificationInMessageBoxForDemoPurposes(string text)
        {
            if (_messageService != null)
            {
                _messageService.ShowInformation(text);
            }
            else
            {
                _logger.Error("Can't obtain reference to MessageService", null);
            }
        }

        private async Task TryStartConnection(int delayMilliseconds)
        {
            var cts = new CancellationTokenSource();
            // The timeout bounds only the start handshake. With the default of 1000, StartAsync is
            // cancelled after one second, and the cancellation exception is logged by the catch
            // below.
            cts.CancelAfter(delayMilliseconds);
            var token = cts.Token;

            try
            {
                Constants.WriteLine(" # Connecting... ");
                // The token source is disposed whether the start succeeded, failed or was
                // cancelled; a failed start reaches the catch below.
                try
                {
                    await _connection.StartAsync(token);
                }
                finally
                {
                    cts.Dispose();
                }
            }
            catch (Exception exc)
            {
                Constants.LogExceptionInDebugOutput(exc);
                _logger.Error("Error when connecting to SignalR server ", exc);
            }
        }
    }
}
