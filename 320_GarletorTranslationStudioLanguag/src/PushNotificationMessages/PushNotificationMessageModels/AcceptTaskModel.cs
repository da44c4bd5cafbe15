/*
 * Payload model with one mandatory projectId string; deserialization fails when it is missing.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class AcceptTaskModel
    {
        [JsonProperty("projectId", Required = Required.Always)]
        public string ProjectId { get; set; }
    }
}
