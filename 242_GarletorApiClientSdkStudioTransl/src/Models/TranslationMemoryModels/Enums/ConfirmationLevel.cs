using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels.Enums
{
    /// <summary>
    ///     Enumerates the different levels of confirmation that a <see cref="FileBasedTranslationUnit" /> may be at.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ConfirmationLevel
    {
        /// <summary>
        ///     No confirmation level is set
        /// </summary>
        [EnumMember(Value = "Unspecified")] Unspecified = 0,

        /// <summary>
        ///     Used for pretranslation results.
        /// </summary>
        [EnumMember(Value = "Draft")] Draft = 1,

        /// <summary>
        ///     Used for translated text that has been only checked for spelling.
        /// </summary>
        [EnumMember(Value = "Translated")] Translated = 2,

        /// <summary>
        ///     Used for overwritten target in confirmed segments.
        /// </summary>
        [EnumMember(Value = "RejectedTranslation")]
        RejectedTranslation = 3,

        /// <summary>
        ///     Used for human approved translated text.
        /// </summary>
        [EnumMember(Value = "ApprovedTranslation")]
        ApprovedTranslation = 4,

        /// <summary>
        ///     Used for rejected entries.
        /// </summary>
        [EnumMember(Value = "RejectedSignOff")] RejectedSignOff = 5,

        /// <summary>
        ///     Used for final approved translations.
        /// </summary>
        [EnumMember(Value = "ApprovedSignOff")] ApprovedSignOff = 6
    }
}
