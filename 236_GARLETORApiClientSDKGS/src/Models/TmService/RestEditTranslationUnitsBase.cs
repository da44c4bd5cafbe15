/*
 * Shared part of the edit requests: the edit script, plus an update mode that StringEnumConverter
 * sends as its enum name instead of a number.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class RestEditTranslationUnitsBase
    {
        public RequestEditScript EditScript { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public RestEditUpdateMode UpdateMode { get; set; }
    }
}
