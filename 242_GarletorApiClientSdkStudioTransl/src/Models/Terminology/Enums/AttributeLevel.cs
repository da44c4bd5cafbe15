using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums
{
    /// <summary>
    ///     Attribute levels are used to specify the level where attributes have been defined. E.g. if a attribute exists
    ///     multiple times in a concept, but is attached to different string each, the attribute level needs to be string_level,
    ///     if the attribute is the same for each decripttor it is termlevel, if the attribut is unique in a concept it is
    ///     conceptlevel.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum AttributeLevel
    {
        /// <summary>
        /// No EnumMember values here, so the member names themselves are the JSON text; renaming a
        /// member changes what is sent and read.
        /// </summary>
        ENTRY_LEVEL,
        LANGUAGE_LEVEL,
        TERM_LEVEL
    }
}
