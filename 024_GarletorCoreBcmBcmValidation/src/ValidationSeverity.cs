using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace Garletor.Core.Bcm.BcmValidation
{ // Specifies the severity of the validation error
    /// <summary>
    /// Serialized by name, so renaming a member changes the JSON output.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
	public enum ValidationSeverity
    {
        Error,
        NotSupported,
        Warning
    }
}
