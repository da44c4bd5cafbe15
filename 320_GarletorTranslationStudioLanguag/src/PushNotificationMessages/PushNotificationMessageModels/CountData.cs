/*
 * Word, character and segment counts as ints; each is required, so a missing count fails
 * deserialization rather than defaulting to zero.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class CountData
    {
        [JsonProperty("words", Required = Required.Always)]
        public int Words { get; set; }
        [JsonProperty("characters", Required = Required.Always)]
        public int Characters { get; set; }
        [JsonProperty("segments", Required = Required.Always)]
        public int Segments { get; set; }
    }
}
