using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels.Enums
{
    /// <summary>
    ///     Enumerates the different ways that a Translation Memory import can handle updating the field values of the
    ///     imported translation units.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum FieldUpdateMode
    {
        /// <summary>
        ///     Adds new field values to the list of already existing field values.
        /// </summary>
        [EnumMember(Value = "Merge")] Merge = 0,

        /// <summary>
        ///     Replaces the entire field values with the new ones.
        /// </summary>
        [EnumMember(Value = "Overwrite")] Overwrite = 1,

        /// <summary>
        ///     Always retains existing values on the update.
        /// </summary>
        [EnumMember(Value = "LeaveUnchanged")] LeaveUnchanged = 2
    }
}
