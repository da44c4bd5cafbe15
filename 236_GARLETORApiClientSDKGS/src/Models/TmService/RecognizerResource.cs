/*
 * Request and response forms of a language resource that holds a recognizer definition. The
 * response adds a list of definition data entries, and null or default members of either form are
 * left out of the JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RecognizerResourceRequest<TRecognizer> : RestLanguageResource where TRecognizer : new()
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public TRecognizer Definition { get; set; }
    }

    public class RecognizerResourceResponse<TRecognizer> : RestLanguageResource where TRecognizer : new()
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public TRecognizer Definition { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public List<RecognizerDefinitionData<TRecognizer>> DefinitionsData { get; set; }
    }
}
