/*
 * Payload model naming a project and the setting groups involved; both projectId and groupIds are
 * required, and neither may be null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class ProjectSettingsChangedModel
    {
        [JsonProperty("projectId", Required = Required.Always)]
        public string ProjectId { get; set; }
        
        [JsonProperty("groupIds", Required = Required.Always)]
        public IEnumerable<string> GroupIds { get; set; }
    }
}
