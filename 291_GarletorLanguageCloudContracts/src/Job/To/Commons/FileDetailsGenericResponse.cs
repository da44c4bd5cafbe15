/*
 * Wraps an untyped list of file details sent under the JSON key fileDetails.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.Commons
{
    public class FileDetailsGenericResponse
    {
        [JsonProperty(PropertyName = "fileDetails")]
        public IList FileDetails { get; set; }
    }
}
