using Newtonsoft.Json;

using GARLETOR.ApiClientSDK.GS.Converter;
using GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// The value of a concept field. Reading goes through FieldValueConverter, which picks the
    /// concrete class from the "type" name; each subclass constructor sets Type, so the written name
    /// matches the runtime class.
    /// </summary>
    [JsonConverter(typeof(FieldValueConverter))]
    public abstract class FieldValueBase
    {
        [JsonProperty("type")]
        [JsonConverter(typeof(JsonEnumConverter<EFieldBaseType>))]
        public EFieldBaseType Type { get; protected set; }
    }
}
