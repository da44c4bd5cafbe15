/*
 * Carries a project id plus the ids of the assigned tasks. Both are required, so taskIds is never
 * null after a successful deserialization.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class TaskAssignedModel
    {
        [JsonProperty("projectId", Required = Required.Always)]
        public string ProjectId { get; set; }
        
        [JsonProperty("taskIds", Required = Required.Always)]
        public string[] TaskIds { get; set; }
    }
}
