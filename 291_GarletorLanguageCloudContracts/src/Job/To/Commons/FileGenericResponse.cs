/*
 * Has the same wire shape as FileDetailsGenericResponse, one untyped list under fileDetails, so
 * each class can read the other's JSON.
 */
using System.Collections;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Job.To.Commons
{
    public class FileGenericResponse
    {
        [JsonProperty(PropertyName = "fileDetails")]
        public IList FileDetails { get; set; }
    }
}
