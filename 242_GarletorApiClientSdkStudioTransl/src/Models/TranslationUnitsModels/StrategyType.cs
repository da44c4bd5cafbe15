using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels
{
    /// <summary>
    ///     The strategy to find the translation units that need to be modified
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum StrategyType
    {
        /// <summary>
        ///     Specify the relevant translation units by a hash to the source content (including tags)
        /// </summary>
        [EnumMember(Value = "hash")] Hash = 0,

        /// <summary>
        ///     Specify the relevant translation units by an identifier token value. In this case this identifier token is
        ///     allowed to appear in the target only.
        /// </summary>
        [EnumMember(Value = "identifier")] Identifier = 1,
        [EnumMember(Value = "exact")] Exact = 2
    }
}
