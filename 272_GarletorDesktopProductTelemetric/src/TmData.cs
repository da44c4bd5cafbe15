/*
 * Defines the JSON shapes exchanged with the collector: TmDataRequest carries one usage record,
 * TmDataMessage wraps it in the event envelope that forms the actual request body, and
 * TmDataResponse reads the server's success flag.
 */
using Newtonsoft.Json;

namespace Garletor.Desktop.ProductTelemetrics.DataSynchronization
{
    /// <summary>
    /// Every field is a string, so the caller must format counts and the date before sending; the
    /// application version is sent under the key applicationId.
    /// </summary>
    public class TmDataRequest
    {
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "application")]
        public string ApplicationName { get; set; }

        [JsonProperty(PropertyName = "applicationId")]
        public string ApplicationVersion { get; set; }

        [JsonProperty(PropertyName = "tmProvider")]
        public string TmProvider { get; set; }

        [JsonProperty(PropertyName = "fromLanguage")]
        public string FromLanguage { get; set; }

        [JsonProperty(PropertyName = "toLanguage")]
        public string ToLanguage { get; set; }

        [JsonProperty(PropertyName = "usageCategory")]
        public string UsageCategory { get; set; }

        [JsonProperty(PropertyName = "segmentCount")]
        public string SegmentCount { get; set; }

        [JsonProperty(PropertyName = "wordCount")]
        public string WordCount { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public string CreationDate { get; set; }

        [JsonProperty(PropertyName = "instanceId")]
        public string InstanceId { get; set; }

        [JsonProperty(PropertyName = "userId")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "userUILanguage")]
        public string UserUILanguage { get; set; }
    }

    /// <summary>
    /// If the reply has no success field, or it is false, Success stays false and the caller treats
    /// the send as failed.
    /// </summary>
    internal class TmDataResponse
    {
        [JsonProperty(PropertyName = "success")]
        public bool Success { get; set; }
    }

    internal class TmDataMessage
    {
        [JsonProperty(PropertyName = "app_version")]
        public string AppVersion { get; set; }

        [JsonProperty(PropertyName = "instance_id")]
        public string InstanceId { get; set; }

        [JsonProperty(PropertyName = "tag")]
        public string Tag { get; set; }

        [JsonProperty(PropertyName = "event_name")]
        public string EventName { get; set; }

        [JsonProperty(PropertyName = "event_body")]
        public TmDataRequest EventBody { get; set; }

        /// <summary>
        /// Builds the envelope with a fixed tag and event name. AppVersion joins name and version,
        /// so name "A" and version "B" give "A vB". The request object itself becomes event_body,
        /// which nests its fields one level down.
        /// </summary>
        public static TmDataMessage CreateTmDataMessage(TmDataRequest data)
        {
            return new TmDataMessage()
            {
                AppVersion = data.ApplicationName + " v" + data.ApplicationVersion,
                InstanceId = data.InstanceId,
                Tag = "log",
                EventName = "Studio:TmUsage",
                EventBody = data
            };
        }
    }
}
