/*
 * Language resource carrying one recognizer definition of type TRecognizer and a list of
 * definition data entries; the converter picks TRecognizer from the resource type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
    public class RecognizerResourceResponse<TRecognizer> : LanguageResourceModel
        where TRecognizer : new()
    {
        /// <summary>
        /// Left out of written JSON when null or equal to the type's default value.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public TRecognizer Definition { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public List<RecognizerDefinitionData<TRecognizer>> DefinitionsData { get; set; }
    }
}
