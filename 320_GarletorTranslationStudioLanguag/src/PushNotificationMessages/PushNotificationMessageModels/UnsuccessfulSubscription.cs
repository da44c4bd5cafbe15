/*
 * One failed subscription entry; projectId and traceId are both optional and remain null when the
 * JSON omits them.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class UnsuccessfulSubscription
    {
        [JsonProperty("projectId", Required = Required.Default)]
        public string ProjectId { get; set; }

        [JsonProperty("traceId", Required = Required.Default)]
        public string TraceId { get; set; }
    }
}
