using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels.Enums
{
    /// <summary>
    ///     Enumerates the different ways that a TM import can handle new field definitions in an import file, where the
    ///     TM is ""locked"" and there's a configuration for how new field definitions should be handled.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum NewFieldsOption
    {
        /// <summary>
        ///     Adds the new field definition to the list of known field definitions.
        /// </summary>
        [EnumMember(Value = "AddToSetup")] AddToSetup = 0,

        /// <summary>
        ///     Ignores the new field definition.
        /// </summary>
        [EnumMember(Value = "Ignore")] Ignore = 1,

        /// <summary>
        ///     Skips the entire translation unit that contains the new field definition.
        /// </summary>
        [EnumMember(Value = "SkipTranslationUnit")]
        SkipTranslationUnit = 2,

        /// <summary>
        ///     Report the new field definition as an error and terminates the import.
        /// </summary>
        [EnumMember(Value = "Error")] Error = 3
    }
}
