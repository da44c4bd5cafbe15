/*
 * Response for a recognizer language resource. Definition and DefinitionsData are left out of JSON
 * when null, unlike the Include settings used inside each data entry.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Recognizers
{
    public class RecognizerResourceResponse<TRecognizer> : RestLanguageResource where TRecognizer: new()
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public TRecognizer Definition { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public List<RecognizerDefinitionData<TRecognizer>> DefinitionsData { get; set; }
    }
}
