/*
 * Request body for a recognizer language resource, which omits Definition from JSON when it is
 * null.
 */
using Newtonsoft.Json;

namespace Garletor.TmService.Sdk.Model.Recognizers
{
    public class RecognizerResourceRequest<TRecognizer> : RestLanguageResource where TRecognizer : new()
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public TRecognizer Definition { get; set; }
    }
}
