using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels.Enums
{
    /// <summary>
    ///     Enumerates the different ways that a Translation Memory import can handle translation units that contain
    ///     tags that are not supported by the TM's settings.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ImportTuProcessingMode
    {
        /// <summary>
        /// Written exactly as the EnumMember text; 0 is ProcessCleanedTUOnly, so an unset mode
        /// sends "ProcessCleanedTUOnly".
        /// </summary>
        [EnumMember(Value = "ProcessCleanedTUOnly")]
        ProcessCleanedTUOnly = 0,

        [EnumMember(Value = "ProcessRawTUOnly")]
        ProcessRawTUOnly = 1,

        [EnumMember(Value = "ProcessBothTUs")] ProcessBothTUs = 2
    }
}
