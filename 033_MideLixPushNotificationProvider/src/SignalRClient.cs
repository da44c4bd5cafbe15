/*
 * Wraps one SignalR hub connection to the push notification service. SetupHubConnection builds
 * that connection and has to run before Register, SubscribeToProjectChangesAsync,
 * UpdateAccessTokenAsync or TryConnectToHubAsync, since those use _connection directly. Register
 * attaches one handler per message key, and every payload it receives goes through Dispatch.
 * Dispatch either starts the message's processing without awaiting it or parks the payload in
 * _pendingMessages under its project. A parked payload waits until ProcessMessage replays it or
 * Unregister drops it. Subscribed project ids are remembered in _subscriptions, so the Reconnected
 * handler can send them again.
 */
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Http.Connections.Client;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Threading.Tasks;
using MideLix.PushNotificationProvider.Config;
using MideLix.PushNotificationProvider.Messages;

[assembly: CLSCompliant(true)]

namespace MideLix.PushNotificationProvider
{
    [ExcludeFromCodeCoverage]
    public class SignalRClient : ISignalRClient, IDisposable
    {
        private readonly ILogger<SignalRClient> _logger;
        /// <summary>
        /// Creates a logger named after each message's runtime type, for faults raised while that
        /// message is processing.
        /// </summary>
        private readonly ILoggerFactory _loggerFactory;
        /// <summary>
        /// Given to the hub connection's own logging in SetupHubConnection, apart from _logger.
        /// </summary>
        private readonly ILoggerProvider _loggerProvider;
        /// <summary>
        /// Null until SetupHubConnection succeeds; if building fails, the field keeps its previous
        /// value.
        /// </summary>
        private HubConnection _connection;
        private readonly ITelemetryService _telemetryService;
        /// <summary>
        /// Ids sent in subscribe calls, resent in full after each automatic reconnect; Unregister
        /// matches them against id.ToId(24) strings.
        /// </summary>
        private List<string> _subscriptions;
        /// <summary>
        /// Read by the AccessTokenProvider lambda on each connect, so changing it affects later
        /// connects and reconnects.
        /// </summary>
        private string _accessToken;
        // Messages about projects not known here yet, kept by project until ProcessMessage.
        private readonly Dictionary<Guid, List<KeyValuePair<IMessage, string>>> _pendingMessages = new Dictionary<Guid, List<KeyValuePair<IMessage, string>>>();

        public SignalRClient(ILogger<SignalRClient> logger, ILoggerFactory loggerFactory, ILoggerProvider loggerProvider, ITelemetryService telemetryService)
        {
            _logger = logger;
            _loggerFactory = loggerFactory;
            _loggerProvider = loggerProvider;

            try
            {
                _logger.LogInformation("Initializing client");
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, exception.Message);
            }

            _telemetryService = telemetryService;
            _subscriptions = new List<string>();
        }

        /// <summary>
        /// False before setup and while the connection is connecting, reconnecting or stopped.
        /// </summary>
        public bool IsConnected => _connection != null && _connection.State == HubConnectionState.Connected;

        public void Register(IMessage message)
        {
            // The handler expects two string arguments from the server and ignores the first. It
            // is attached to the connection that exists now, so calling this before
            // SetupHubConnection throws a NullReferenceException.
            _connection.On(message.Key, (string user, string payload) =>
             {
                 // A payload the message can't read is logged; the event below is still recorded.
                 try
                 {
                     // Catches failures from GetTargetId, from CanProcessFor, or thrown before
                     // ProcessAsync returns its task; faults of that task are logged by the
                     // continuation in Dispatch.
                     Dispatch(message, payload);
                 }
                 catch (Exception exception)
                 {
                     _logger.LogError(exception, $"Error while reading {message.Key} message");
                 }

                 try
                 {

                     /* track TMS push notification events */
                     TrackingEvent trackingEvent = new TrackingEvent("Received push notification message");
                     // Recorded for every received payload, including ones parked for later or
                     // ones that failed in Dispatch.
                     trackingEvent.Properties.Add("MessageType", message.Key);

                     try
                     {
                         // The payload is parsed a second time, only for the project id. For
                         // example, {"projectId":"abc"} adds TopicId abc and TopicType project;
                         // JSON null gives a null object and no topic; text that isn't JSON
                         // throws, which is logged as a warning while the event is still sent.
                         var projectMessage = Newtonsoft.Json.JsonConvert.DeserializeObject<ProjectRelatedMessage>(payload);
                         if (projectMessage != null && !string.IsNullOrEmpty(projectMessage.ProjectId))
                         {
                             trackingEvent.Properties.Add("TopicId", projectMessage.ProjectId);
                             trackingEvent.Properties.Add("TopicType", "project");
                         }
                     }
                     catch (Exception deserializationException)
                     {
                         _logger.LogWarning(deserializationException, deserializationException.Message);
                     }

                     _telemetryService.TrackEvent(trackingEvent);
                 }
                 catch (Exception exc)
                 {
                     _logger.LogError(exc, exc.Message);
                 }

             });
        }

        /// <summary>
        /// The list is removed under the lock and replayed after the lock is released. Payloads
        /// arriving meanwhile for the same project start a new list, and any payload whose
        /// CanProcessFor is still false is parked again by Dispatch, in its original order.
        /// </summary>
        public void ProcessMessage(Guid projectId)
        {
            List<KeyValuePair<IMessage, string>> kept;
            lock (_pendingMessages)
            {
                if (!_pendingMessages.TryGetValue(projectId, out kept))
                {
                    // Nothing kept for this project, or it was already replayed: nothing to do.
                    return;
                }
                _pendingMessages.Remove(projectId);
            }

            foreach (var pending in kept)
            {
                Dispatch(pending.Key, pending.Value);
            }
        }

        public void Unregister(IEnumerable<Guid> projectIds)
        {
            // Materialized once because the ids are used twice, for the pending messages and for
            // the subscriptions.
            var ids = projectIds.ToList();
            lock (_pendingMessages)
            {
                foreach (var id in ids)
                {
                    _pendingMessages.Remove(id);
                }
            }

            // Subscriptions are stored as strings, so each Guid is converted with ToId(24) before
            // matching; entries written in any other form stay in the list.
            var unregistered = ids.Select(id => id.ToId(24)).ToList();
            // Removes every matching entry, but only from the local list used on reconnect; the
            // server is sent nothing here.
            _subscriptions.RemoveAll(unregistered.Contains);
            _logger.LogInformation($"Unregistered {ids.Count} projects; Project count subscribed: {_subscriptions.Count}");
        }

        /// <summary>
        /// A message about a project that is not known here yet (projects may load after the first
        /// messages) is kept until ProcessMessage is called for that project.
        /// </summary>
        private void Dispatch(IMessage message, string payload)
        {
            // Guid.Empty comes back when the payload names no project; it is then keyed like any
            // other id if CanProcessFor rejects it.
            var targetId = message.GetTargetId(payload);
            if (!message.CanProcessFor(targetId))
            {
                _logger.LogInformation($"Keeping {message.Key} message until project {targetId} is known");
                lock (_pendingMessages)
                {
                    if (!_pendingMessages.TryGetValue(targetId, out var kept))
                    {
                        // The first parked payload for a project creates its list; later ones are
                        // appended in arrival order.
                        _pendingMessages[targetId] = kept = new List<KeyValuePair<IMessage, string>>();
                    }
                    kept.Add(new KeyValuePair<IMessage, string>(message, payload));
                }
                return;
            }

            /*
             * Intentional fire and forget; fire events as they come in and don't worry about result of attempted calculation 
             */
            _ = message.ProcessAsync(payload).ContinueWith(
                processing => _loggerFactory.CreateLogger(message.GetType()).LogError(processing.Exception, $"Error while processing {message.Key} message"),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        public async Task<string> SubscribeToProjectChangesAsync(IEnumerable<string> projectIds)
        {
            // A lazy query, evaluated again by AddRange while items are being added, so a second
            // copy of an id within projectIds is found and skipped. The null check is always true.
            var newProjects = projectIds.Where(p => !_subscriptions.Contains(p));
            if (newProjects != null && newProjects.Any())
            {
                _subscriptions.AddRange(newProjects);
            }
            // The count logged is this call's ids, not the whole subscription list.
            _logger.LogInformation($"Subscribing to project changes. Project count subscribed: {projectIds.Count()}");

            // Every id passed in is sent, not just the new ones. The local list is updated before
            // the call, so ids whose invoke fails are still resent after a reconnect.
            return await _connection.InvokeAsync<string>("SubscribeToProjectChanges", projectIds);
        }

        /// <summary>
        /// Start failures are logged and not rethrown; the connection is left disconnected.
        /// </summary>
        public async Task TryConnectToHubAsync()
        {
            await TryStartConnectionAsync();
        }

        public async Task UpdateAccessTokenAsync(string newAccessToken)
        {
            _logger.LogInformation("Updating access token");

            // The server is told about the new token, and the AccessTokenProvider returns it on
            // later connects and reconnects.
            _accessToken = newAccessToken;
            // The field is set first, so the new token is used on later connects even if this send
            // fails; SendAsync does not wait for a reply from the server.
            await _connection.SendAsync("UpdateAccessToken", newAccessToken);
        }

        public async Task DisconnectAsync()
        {
            // Only a Connected connection is stopped; while connecting or reconnecting the call
            // does nothing. Stopping raises Closed with a null exception.
            if (_connection != null && _connection.State == HubConnectionState.Connected)
            {
                _logger.LogInformation("Breaking connection with hub");
                await _connection.StopAsync();
            }
        }

        public void SetupHubConnection(ISyncConfigurationSection config, string accountId, string accessToken, string urlPushNotifications)
        {
            try
            {
                // A new id for each setup, logged and sent as the TR_ID header on this
                // connection's requests.
                var traceId = Guid.NewGuid();
                _accessToken = accessToken;

                _logger.LogInformation("Configuring websocket connection");
                _logger.LogInformation("TraceId for signalR connection: " + traceId);

                var completeUri = new Uri(new Uri(urlPushNotifications), config.HubName);

                // Automatic reconnects try at once, then after 2, 10, 30 and 60 seconds; if all
                // fail, Closed fires with the error. A failed first StartAsync is not retried.
                _connection = new HubConnectionBuilder()
                    .WithUrl(completeUri.ToString(), options =>
                     {
                         //AccountId for which the request is made 
                         options.Headers.Add("TR_ID", traceId.ToString());
                         options.Headers.Add("AccountId", accountId);

                         //Token used to connect to websocket
                         options.AccessTokenProvider = () => Task.FromResult(_accessToken);
                         // SignalR accepts SkipNegotiation only with the WebSockets transport
                         // alone.
                         options.Transports = HttpTransportType.WebSockets;

                         // Disables HttpConnectionDispatcher.ExecuteApplication -> "Client took too long to send the request body."
                         // reason is that the JWT token is needed before we execute ExecuteAsync of WebSocketMessageReceiver
                         // where we have acccess to right context of HttpContext
                         options.SkipNegotiation = true;
                         //this might not be same as HubConnectionTimeout ... 
                         options.CloseTimeout = TimeSpan.FromSeconds(100);

                     })
                    .WithAutomaticReconnect(new TimeSpan[] { TimeSpan.Zero, TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(60) })
                    .ConfigureLogging(logging =>
                    {
                        logging.AddProvider(_loggerProvider);
                        // The connection's internal logs go to _loggerProvider at this minimum
                        // level.
                        logging.SetMinimumLevel(config.LogLevel);
                    })
                    .Build();

                // Attached once for each built connection; Reconnected resubscribes, while Closed
                // only logs.
                _connection.Reconnected += Connection_ReconnectedAsync;
                _connection.Closed += Connection_ClosedAsync;

                _logger.LogInformation($"Connection built has state {_connection.State}");
            }
            catch (Exception exception)
            {
                // After a failure here, calls that use _connection on a fresh instance throw
                // NullReferenceException.
                _logger.LogError(exception, "Error while configuring connection to push notification service");
            }
        }

        /// <summary>
        /// Raised after StopAsync with a null exception, or with the error once the connection
        /// drops for good.
        /// </summary>
        private Task Connection_ClosedAsync(Exception exception)
        {
            if (exception == null)
            {
                _logger.LogInformation("Connection closed without error.");
            }
            else
            {
                _logger.LogWarning($"Connection closed due to an error: {exception}");
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Resends the whole _subscriptions list after each automatic reconnect and ignores the
        /// reply; a failure is logged and not retried.
        /// </summary>
        private async Task Connection_ReconnectedAsync(string arg)
        {
            try
            {
                _logger.LogInformation($"Subscribing to project changes after reconnect; Project count subscribed: {_subscriptions.Count()}; Connect state {_connection.State}");

                var response = await _connection.InvokeAsync<string>("SubscribeToProjectChanges", _subscriptions);

            }

            catch (Exception exc)
            {
                _logger.LogError(exc, "Error while subscribing projects");
            }
        }


        private async Task TryStartConnectionAsync()
        {
            try
            {
                _logger.LogInformation($"Connecting to push notification service");

                await _connection.StartAsync();

                return;
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Error while connecting to push notification service");

                await ExtractServerErrorResponse(exception);
            }
        }

        /// <summary>
        /// Only a WebSocketException wrapping a System.Net.WebException yields more detail; any
        /// other error has only the log line written by TryStartConnectionAsync.
        /// </summary>
        private async Task ExtractServerErrorResponse(Exception exception)
        {
            try
            {
                if (exception is WebSocketException webSocketException)
                {
                    if (webSocketException.InnerException is System.Net.WebException webException)
                    {
                        await LogWebExceptionResponse(webException);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error extracting server error response");
            }
        }

        private async Task LogWebExceptionResponse(System.Net.WebException webException)
        {
            try
            {
                _logger.LogError($"WebException Status: {webException.Status}");

                if (webException.Response is System.Net.HttpWebResponse httpResponse)
                {
                    _logger.LogError($"HTTP Status: {httpResponse.StatusCode} - {httpResponse.StatusDescription}");

                    try
                    {
                        // Both the stream and the reader are disposed when the block ends; a
                        // response with no body logs only the status lines above.
                        using var responseStream = httpResponse.GetResponseStream();
                        if (responseStream != null && responseStream.CanRead)
                        {
                            using var reader = new StreamReader(responseStream);
                            var serverResponse = await reader.ReadToEndAsync();

                            if (!string.IsNullOrWhiteSpace(serverResponse))
                            {
                                _logger.LogError($"Server Error Response: {serverResponse}");
                            }
                        }
                    }
                    catch (Exception readEx)
                    {
                        // Only the message is logged here, not the stack trace.
                        _logger.LogError("Failed to read response: " + readEx.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error processing WebException");
            }
        }

        #region IDisposable Support

        /// <summary>
        /// Reachable only through an IDisposable reference, because this is an explicit interface
        /// implementation.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Declared async void, so Dispose returns as soon as DisposeAsync yields, without waiting
        /// for it to finish.
        /// </summary>
        protected virtual async void Dispose(bool disposing)
        {
            if (disposing && _connection != null)
            {
                await _connection.DisposeAsync();
            }
        }

        #endregion
    }
}
