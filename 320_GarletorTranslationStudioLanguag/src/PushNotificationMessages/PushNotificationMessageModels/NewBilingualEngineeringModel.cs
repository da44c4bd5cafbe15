/*
 * Internal payload model holding only the required projectId; a payload without it fails
 * deserialization.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    internal class NewBilingualEngineeringModel
    {
        [JsonProperty("projectId", Required = Required.Always)]
        public string ProjectId { get; set; }
    }
}
