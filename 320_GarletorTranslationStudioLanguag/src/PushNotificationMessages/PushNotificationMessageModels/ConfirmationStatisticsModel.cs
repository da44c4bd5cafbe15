/*
 * Holds overall counts plus a per-level breakdown list; both total and details are required,
 * though the details list may hold zero entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class ConfirmationStatisticsModel
    {
        [JsonProperty("total", Required = Required.Always)]
        public CountData Total { get; set; }
        [JsonProperty("details", Required = Required.Always)]
        public List<ConfirmationDetailsModel> Details { get; set; }
    }
}
