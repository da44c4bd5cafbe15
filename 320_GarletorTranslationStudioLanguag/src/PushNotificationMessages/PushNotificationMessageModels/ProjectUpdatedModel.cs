/*
 * Payload read by the ProjectUpdated handler; projectId is required and is later converted to a
 * Guid.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class ProjectUpdatedModel
    {
        [JsonProperty("projectId", Required = Required.Always)]
        public string ProjectId { get; set; }
    }
}
