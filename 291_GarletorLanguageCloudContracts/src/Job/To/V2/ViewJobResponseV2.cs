/*
 * Wraps one JobV2 under job, like the V1 job response.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.V2
{
    public class ViewJobResponseV2
    {
        [JsonProperty(PropertyName = "job")]
        public JobV2 Job { get; set; }
    }
}
