/*
 * Returns found projects as an untyped list under projects, so elements are not bound to
 * ProjectV1.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.V1
{
    public class SearchTranslationProjectResponseV1
    {
        [JsonProperty(PropertyName = "projects")]
        public IList Projects { get; set; }
    }
}
