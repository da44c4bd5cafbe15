/*
 * Tests two SignalR notification clients against hubs faked on this machine. LongPollingHub
 * imitates, over FakeServer, a hub that offers only long polling. The first test writes a
 * configuration file naming that hub and connects the client that finds it through the file. It
 * then waits for the registered Message to receive its payload while a Recorder captures the
 * message service calls. The second test uses FakeWebSocketServer to answer the JSON handshake
 * with a ProjectUpdated invocation and the subscribe call with a completion. It then checks the
 * upgrade request's headers, the subscription that was sent and the telemetry event captured by
 * another Recorder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Garletor.SignalR.NotificationProvider;
using Garletor.SignalR.NotificationProvider.Config;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The push-notification clients (085, 033) against a SignalR hub on this machine.</summary>
    public class NotificationProviderTests
    {
        /// <summary>
        /// The record separator, which ends each JSON message in the SignalR hub protocol.
        /// </summary>
        private const string Rs = "\u001e";

        /// <summary>
        /// A hub that offers long polling only: after the client's handshake it sends the given
        /// invocations, then answers each poll empty.
        /// </summary>
        private static FakeServer LongPollingHub(params string[] invocations)
        {
            // The outbox is shared across requests: an answer queued while handling the handshake
            // is handed out on the next GET poll.
            var outbox = new Queue<string>();
            return new FakeServer(r =>
            {
                if (r.Path.Contains("/negotiate"))
                {
                    // Negotiation advertises only LongPolling with the Text format, so the client
                    // has to poll.
                    return new FakeServer.Answer { Body = "{\"connectionId\":\"c1\",\"connectionToken\":\"t1\",\"negotiateVersion\":1,\"availableTransports\":[{\"transport\":\"LongPolling\",\"transferFormats\":[\"Text\"]}]}" };
                }

                // The handshake is a POST whose body names the json protocol. The queued answer is
                // the empty handshake reply "{}" followed by each invocation, each one ending in
                // Rs.
                if (r.Method == "POST" && r.Body.Contains("\"protocol\":\"json\""))
                {
                    outbox.Enqueue("{}" + Rs + string.Concat(invocations.Select(i => i + Rs)));
                }

                if (r.Method == "GET" && outbox.Count > 0)
                {
                    return new FakeServer.Answer { Body = outbox.Dequeue(), ContentType = "text/plain" };
                }

                // Empty polls are held for 20 ms so that the client's poll loop does not spin.
                Thread.Sleep(20);
                return new FakeServer.Answer { Body = "", ContentType = "text/plain" };
            });
        }

        [Fact]
        public async Task SignalR_client_reads_its_hub_from_the_config_file_and_hands_on_what_the_hub_sends()
        {
            using (var server = LongPollingHub(
                "{\"type\":1,\"target\":\"SendNotification\",\"arguments\":[\"hello\"]}",
                "{\"type\":1,\"target\":\"ProjectChanged\",\"arguments\":[\"p1\"]}"))
            {
                var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(folder);
                // The configuration declares the LanguageCloudSyncConfig section by its type's
                // assembly-qualified name and points the hub root at the fake server, with hub
                // name sync.
                File.WriteAllText(Path.Combine(folder, "TelvoDex.exe.config"),
                    "<configuration><configSections><section name=\"LanguageCloudSyncConfig\" type=\"" +
                    typeof(SyncConfigurationSection).AssemblyQualifiedName + "\"/></configSections>" +
                    "<LanguageCloudSyncConfig HubUrlRoot=\"" + server.Url + "\" HubName=\"sync\" HubConnectionTimeout=\"10000\"/></configuration>");

                var shown = new List<object[]>();
                var processed = new TaskCompletionSource<string>();
                var client = new SignalRClient(null, new LanguageCloudConfigurationLocator(folder),
                    Recorder<IMessageService>.Create(shown));
                // Only ProjectChanged is registered; the SendNotification invocation reaches the
                // message service as ShowInformation instead.
                client.Register(new Message("ProjectChanged", processed));

                await client.TryConnectToHub();

                // If nothing arrives within 10 seconds, WhenAny returns the delay task and
                // Assert.Same fails instead of the test hanging.
                Assert.Same(processed.Task, await Task.WhenAny(processed.Task, Task.Delay(10000)));
                Assert.Equal("p1", processed.Task.Result);
                Assert.Equal(new object[] { "ShowInformation", "hello" }, shown.Single());
                // The first request is negotiation under the hub name's path.
                Assert.Equal("POST /sync/negotiate?negotiateVersion=1", server.Requests[0].ToString());
                await client.Dispose();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public async Task Push_client_joins_its_hub_over_web_sockets_with_account_and_token_and_tracks_messages()
        {
            // Replies to each received text: the handshake gets "{}" plus a ProjectUpdated
            // invocation, a subscribe call gets a completion that echoes its invocationId with
            // result subscribed, and anything else gets nothing.
            using (var hub = new FakeWebSocketServer(text => text.Contains("\"protocol\":\"json\"")
                ? new[] { "{}" + Rs + "{\"type\":1,\"target\":\"ProjectUpdated\",\"arguments\":[\"u1\",\"{\\\"projectId\\\":\\\"p1\\\"}\"]}" + Rs }
                : text.Contains("SubscribeToProjectChanges")
                    ? new[] { "{\"type\":3,\"invocationId\":\"" + Regex.Match(text, "\"invocationId\":\"(\\d+)\"").Groups[1] + "\",\"result\":\"subscribed\"}" + Rs }
                    : new string[0]))
            {
                var tracked = new List<object[]>();
                var processed = new TaskCompletionSource<string>();
                var client = new MideLix.PushNotificationProvider.SignalRClient(
                    NullLogger<MideLix.PushNotificationProvider.SignalRClient>.Instance, NullLoggerFactory.Instance, NullLoggerProvider.Instance,
                    Recorder<ITelemetryService>.Create(tracked));
                // The hub address ends in push/, and the hub name notifications follows it, as the
                // request line assertion shows.
                client.SetupHubConnection(new PushConfig(), "acc-1", "token-1", hub.Url + "push/");
                client.Register(new PushMessage("ProjectUpdated", processed));

                await client.TryConnectToHubAsync();
                Assert.True(client.IsConnected);
                Assert.Equal("subscribed", await client.SubscribeToProjectChangesAsync(new[] { "p1", "p2" }));
                Assert.Same(processed.Task, await Task.WhenAny(processed.Task, Task.Delay(10000)));
                Assert.Equal("{\"projectId\":\"p1\"}", processed.Task.Result);
                await client.DisconnectAsync();
                Assert.False(client.IsConnected);
                // hub.Served completes once the server has finished with the connection, and the
                // wait is bounded as above.
                Assert.Same(hub.Served, await Task.WhenAny(hub.Served, Task.Delay(10000)));

                Assert.StartsWith("GET /push/notifications ", hub.RequestHead);
                Assert.Contains("\r\nAccountId: acc-1\r\n", hub.RequestHead);
                Assert.Contains("\r\nAuthorization: Bearer token-1\r\n", hub.RequestHead);
                // TR_ID must be 36 characters of lowercase hex digits and dashes, a GUID in text
                // form.
                Assert.Matches("\r\nTR_ID: [0-9a-f-]{36}\r\n", hub.RequestHead);
                // The project ids travel as one array argument, hence the double brackets.
                Assert.Contains(hub.Received, m => m.Contains("\"target\":\"SubscribeToProjectChanges\"") && m.Contains("[[\"p1\",\"p2\"]]"));
                // The event is tracked after the message is handed to processing, on the receiving thread.
                SpinWait.SpinUntil(() => tracked.ToArray().Any(c => (string)c[0] == "TrackEvent"), 10000);
                var trackingEvent = (TrackingEvent)tracked.Single(c => (string)c[0] == "TrackEvent")[1];
                Assert.Equal("Received push notification message", trackingEvent.EventName);
                // TopicId is the projectId read from the payload, and TopicType is project.
                Assert.Equal(new Dictionary<string, string> { { "MessageType", "ProjectUpdated" }, { "TopicId", "p1" }, { "TopicType", "project" } }, trackingEvent.Properties);
            }
        }

        private sealed class PushConfig : MideLix.PushNotificationProvider.Config.ISyncConfigurationSection
        {
            public string HubName => "notifications";
            public int HubConnectionTimeout => 1000;
            public LogLevel LogLevel => LogLevel.Warning;
        }

        /// <summary>
        /// Completes its task source with the payload; GetTargetId and CanProcessFor return
        /// Guid.Empty and true, whatever the input.
        /// </summary>
        private sealed class PushMessage : MideLix.PushNotificationProvider.Messages.IMessage
        {
            private readonly TaskCompletionSource<string> _done;

            public PushMessage(string key, TaskCompletionSource<string> done)
            {
                Key = key;
                _done = done;
            }

            public string Key { get; }

            public Task ProcessAsync(string payload)
            {
                // TrySetResult keeps a second delivery from throwing.
                _done.TrySetResult(payload);
                return Task.CompletedTask;
            }

            public Guid GetTargetId(string payload) => Guid.Empty;

            public bool CanProcessFor(Guid guid) => true;
        }

        private sealed class Message : Garletor.SignalR.NotificationProvider.Messages.IMessage
        {
            private readonly TaskCompletionSource<string> _done;

            public Message(string key, TaskCompletionSource<string> done)
            {
                Key = key;
                _done = done;
            }

            public string Key { get; }

            public void Process(string payload) => _done.TrySetResult(payload);
        }

        /// <summary>Stands for an interface: records each call as its name and arguments and returns defaults.</summary>
        private sealed class Recorder<T> : RealProxy
        {
            private readonly List<object[]> _calls;

            private Recorder(List<object[]> calls) : base(typeof(T))
            {
                _calls = calls;
            }

            /// <summary>
            /// Returns the transparent proxy cast to T, so T has to be an interface or a
            /// MarshalByRefObject type.
            /// </summary>
            public static T Create(List<object[]> calls) => (T)new Recorder<T>(calls).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // Calls can arrive on receiving threads while a test reads the list, hence the
                // lock, and the snapshot the test takes with ToArray.
                lock (_calls)
                {
                    // Each entry is the method name followed by its in-arguments, for example
                    // ShowInformation then hello.
                    _calls.Add(new object[] { call.MethodName }.Concat(call.InArgs).ToArray());
                }
                var returnType = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                // A value-type return gets its default instance, for example false for bool, and a
                // void or reference return gets null.
                return new ReturnMessage(returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
