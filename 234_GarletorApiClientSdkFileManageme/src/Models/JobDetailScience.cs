/*
 * JSON model of one job in Downloadjobssciencerequest: job id, source and target language, source
 * and translation file ids, date and word count. All are optional and dropped from the output when
 * null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class JobDetailScience 
  {

        [JsonProperty("jobId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string JobId { get; set; }

        [JsonProperty("fromLang", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FromLang { get; set; }

        [JsonProperty("toLang", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ToLang { get; set; }

        [JsonProperty("sourceFileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceFileId { get; set; }

        [JsonProperty("translationFileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TranslationFileId { get; set; }

        /// <summary>
        /// The date is kept as a plain string, so this model does no date parsing.
        /// </summary>
        [JsonProperty("date", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Date { get; set; }

        /// <summary>
        /// wordCount is typed as a string, not as a number.
        /// </summary>
        [JsonProperty("wordCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string WordCount { get; set; }
    }
}
