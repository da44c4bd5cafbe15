/*
 * Payload model for a settings change. projectId and groupIds are mandatory, so Newtonsoft throws
 * when either is absent. configurationId and settingIds may be missing and then stay null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class AggregateSettingsChangedModel
    {
        [JsonProperty("projectId", Required = Required.Always)]
        public string ProjectId { get; set; }
        
        [JsonProperty("configurationId", Required = Required.Default)]
        public string ConfigurationId { get; set; }
        
        [JsonProperty("settingIds", Required = Required.Default)]
        public IEnumerable<string> SettingIds { get; set; }
        
        [JsonProperty("groupIds", Required = Required.Always)]
        public IEnumerable<string> GroupIds { get; set; }
    }
}
