/*
 * Carries comments as an untyped list under jobComments, so elements are not bound to JobComment.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.Commons
{
    public class JobCommentsResponse
    {
        [JsonProperty(PropertyName = "jobComments")]
        public IList JobComments { get; set; }
    }
}
