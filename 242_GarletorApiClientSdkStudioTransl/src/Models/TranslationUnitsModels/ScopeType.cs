using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels
{
    /// <summary>
    ///     The type of the scope of the import into which the translation units are imported.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ScopeType
    {
        /// <summary>
        ///     The imported translation units are assigned to the whole translation memory.
        /// </summary>
        [EnumMember(Value = "all")] All = 0,

        /// <summary>
        ///     The imported translation units are assigned to a field value defined in the ImportScope specific object.
        /// </summary>
        [EnumMember(Value = "specific")] Specific = 1,
        [EnumMember(Value = "resourceName")] ResourceName = 2
    }
}
