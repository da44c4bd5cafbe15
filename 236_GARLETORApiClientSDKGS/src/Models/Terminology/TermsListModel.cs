using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// One page of terms browsed in a termbase, in index order.
    /// </summary>
    public class TermsListModel
    {
        [JsonProperty("terms")]
        public List<TermModel> Terms { get; set; }

        public class TermModel
        {
            [JsonProperty("conceptId")]
            public int ConceptId { get; set; }

            [JsonProperty("text")]
            public string Text { get; set; }

            [JsonProperty("targetTerms")]
            public List<string> TargetTerms { get; set; }
        }
    }
}
