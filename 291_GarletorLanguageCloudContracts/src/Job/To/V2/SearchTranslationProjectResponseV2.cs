/*
 * Same shape as the V1 search response: an untyped projects list whose elements are not bound to
 * ProjectV2.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.V2
{
    public class SearchTranslationProjectResponseV2
    {
        [JsonProperty(PropertyName = "projects")]
        public IList Projects { get; set; }
    }
}
