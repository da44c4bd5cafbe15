/*
 * Holds the required projectId of a project; an absent id makes Newtonsoft throw during
 * deserialization.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class ProjectDeletedModel
    {
        [JsonProperty("projectId", Required = Required.Always)]
        public string ProjectId { get; set; }
    }
}
