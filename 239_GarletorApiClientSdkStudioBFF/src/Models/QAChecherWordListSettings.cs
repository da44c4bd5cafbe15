/*
 * Word-list settings of the QA checker: a list of wrong-word definitions, a CheckWordList flag,
 * case and whole-word matching options, and a severity. The list is omitted from JSON when null,
 * while the three bools are always written and default to false when absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class QAChecherWordListSettings
    {
        [JsonProperty("wrongWordPairs", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<WrongWordDef> WrongWordPairs { get; set; }

        [JsonProperty("checkWordList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckWordList { get; set; }

        [JsonProperty("wordListIgnoreCase", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool WordListIgnoreCase { get; set; }

        [JsonProperty("wordListWholeWord", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool WordListWholeWord { get; set; }

        [JsonProperty("checkWordListSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckWordListSeverity { get; set; }
    }
}
