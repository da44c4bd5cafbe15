/*
 * Full entry class description, extending the id-only base with its name, default flag and read
 * and write permissions.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTerm.Core.JsonProcessor
{
    public class EntryClassModel : ConceptModel.EntryClassBase
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("isDefault")]
        public bool IsDefault { get; set; }

        [JsonProperty("canWrite")]
        public bool CanWrite { get; set; }

        [JsonProperty("canRead")]
        public bool CanRead { get; set; }
    }
}
