/*
 * Maps only the projectId field of a push payload, so SignalRClient can tag its telemetry with the
 * project; Newtonsoft skips any other fields.
 */
using Newtonsoft.Json;

namespace MideLix.PushNotificationProvider.Messages
{
    internal class ProjectRelatedMessage
    {
        [JsonProperty("projectId", NullValueHandling = NullValueHandling.Ignore)]
        public string ProjectId { get; set; }
    }
}
