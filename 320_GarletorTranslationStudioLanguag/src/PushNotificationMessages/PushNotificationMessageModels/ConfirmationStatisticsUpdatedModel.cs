/*
 * Identifies a target file within a project by two required ids. The confirmationStatistics block
 * is optional and stays null when omitted, but its fields are required when present.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class ConfirmationStatisticsUpdatedModel
    {
        [JsonProperty("projectId", Required = Required.Always)]
        public string ProjectId { get; set; }

        [JsonProperty("targetFileId", Required = Required.Always)]
        public string TargetFileId { get; set; }

        [JsonProperty("confirmationStatistics", Required = Required.Default)]
        public ConfirmationStatisticsModel ConfirmationStatistics { get; set; }
    }
}
