using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmValidation
{
    /// <summary>
    /// A rule a document breaks: its code, its message, how severe it is, and where (the elements down to the one at fault).
    /// </summary>
    public class ValidationError
    {
        public ValidationError(string code, string messageFormat, object[] arguments, ValidationSeverity severity, IList<string> location)
        {
            Code = code;
            Message = arguments == null || arguments.Length == 0 || messageFormat == null
                ? messageFormat
                : string.Format(CultureInfo.InvariantCulture, messageFormat, arguments);
            Arguments = arguments ?? new object[0];
            Severity = severity;
            Location = location ?? new List<string>();
        }

        [JsonProperty("code")]
        public string Code { get; }

        [JsonProperty("message")]
        public string Message { get; }

        [JsonIgnore]
        public object[] Arguments { get; }

        [JsonProperty("severity")]
        public ValidationSeverity Severity { get; }

        /// <summary>
        /// The elements from the document down to the one at fault, e.g. "ParagraphUnit: 12".
        /// </summary>
        [JsonProperty("location")]
        public IList<string> Location { get; }

        public override string ToString() => $"{Severity} {Code}: {Message}";
    }
}
