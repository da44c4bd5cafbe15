/*
 * Pairs one confirmation level name with its word, character and segment counts; both fields must
 * be present in the JSON.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class ConfirmationDetailsModel
    {
        [JsonProperty("confirmationLevel", Required = Required.Always)]
        public string ConfirmationLevel { get; set; }
        [JsonProperty("value", Required = Required.Always)]
        public CountData Value { get; set; }
    }
}
