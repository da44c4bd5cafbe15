/*
 * Maps the camelCase JSON keys dataVersionCheckIntervalSeconds and includeMachineCultures to
 * properties through Newtonsoft.Json. Missing keys leave 0 and false.
 */
using Newtonsoft.Json;

namespace Garletor.Core.Globalization.CultureMetadataManager
{
    public class CultureMetadataManagerSettings
    {
        [JsonProperty("dataVersionCheckIntervalSeconds")]
        public int DataVersionCheckIntervalSeconds { get; set; }

        [JsonProperty("includeMachineCultures")]
        public bool IncludeMachineCultures { get; set; }
    }
}
