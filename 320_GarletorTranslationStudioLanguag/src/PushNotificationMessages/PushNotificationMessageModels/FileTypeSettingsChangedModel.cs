/*
 * Payload model for a file type settings change. Only projectId is required; configurationId and
 * settingIds are optional and stay null when absent from the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class FileTypeSettingsChangedModel
    {
        [JsonProperty("projectId", Required = Required.Always)]
        public string ProjectId { get; set; }
        
        [JsonProperty("configurationId", Required = Required.Default)]
        public string ConfigurationId { get; set; }
        
        [JsonProperty("settingIds", Required = Required.Default)]
        public IEnumerable<string> SettingIds { get; set; }
    }
}
