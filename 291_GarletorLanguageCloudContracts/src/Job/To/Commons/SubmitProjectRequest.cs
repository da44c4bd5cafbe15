/*
 * Body for submitting a project, choosing a quality level and a domain code. The quality level
 * uses the same enum as FileWordCountDetailsV2.Quality.
 */
using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Project;

namespace Garletor.LanguageCloud.Contracts.Job.To.Commons
{
    public class SubmitProjectRequest
    {
        [JsonProperty(PropertyName = "qualityLevel")]
        public TranslationQualityEnum QualityLevel { get; set; }

        [JsonProperty(PropertyName = "domainCode")]
        public string DomainCode { get; set; }
    }
}
