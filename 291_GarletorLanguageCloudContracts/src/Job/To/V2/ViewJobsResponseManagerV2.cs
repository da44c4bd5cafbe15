/*
 * Returns jobs as an untyped list under jobs, so elements are not bound to JobV2.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.V2
{
    public class ViewJobsResponseManagerV2
    {
        [JsonProperty(PropertyName = "jobs")]
        public IList Jobs { get; set; }
    }
}
