using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels.Enums
{
    /// <summary>
    ///     Enumerates the different ways that a Translation Memory import can handle updating translation units that are
    ///     a duplicated of existing TU content in the target tm.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TuUpdateMode
    {
        /// <summary>
        ///     The imported translation will be added as a new entry.
        /// </summary>
        [EnumMember(Value = "AddNew")] AddNew = 0,

        /// <summary>
        ///     An existing translation unit will be replaced by the imported one hence completely losing the existing one.
        /// </summary>
        [EnumMember(Value = "Overwrite")] Overwrite = 1,

        /// <summary>
        ///     Always retains the existing translation.
        /// </summary>
        [EnumMember(Value = "LeaveUnchanged")] LeaveUnchanged = 2,

        /// <summary>
        ///     Keeps the translation unit with the more recent revision date.
        /// </summary>
        [EnumMember(Value = "KeepMostRecent")] KeepMostRecent = 3,

        /// <summary>
        ///     Replaces the TargetTranslationUnit with the new one, preserving the creation date of the target TU.
        /// </summary>
        [EnumMember(Value = "OverwriteCurrent")]
        OverwriteCurrent = 4
    }
}
