/*
 * Outcome values of an operation, exchanged as the EnumMember strings shown.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Status
    {
        [EnumMember(Value = "SUCCESFUL")] SUCCESFUL,
        [EnumMember(Value = "UNSUCCESFUL")] UNSUCCESFUL,
        /// <summary>
        /// The C# name Error differs from its JSON text "ERROR"; the EnumMember value is what goes
        /// on the wire.
        /// </summary>
        [EnumMember(Value = "ERROR")] Error
    }
}
