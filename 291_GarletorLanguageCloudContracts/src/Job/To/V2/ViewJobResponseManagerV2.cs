/*
 * Same JSON shape as ViewJobResponseV2: one JobV2 under job.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.V2
{
    public class ViewJobResponseManagerV2
    {
        [JsonProperty(PropertyName = "job")]
        public JobV2 Job { get; set; }
    }
}
