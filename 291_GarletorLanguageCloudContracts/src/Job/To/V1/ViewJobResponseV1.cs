/*
 * Wraps one JobV1 under the key job.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.V1
{
    public class ViewJobResponseV1
    {
        [JsonProperty(PropertyName = "job")]
        public JobV1 Job { get; set; }
    }
}
