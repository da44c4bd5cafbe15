using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Translate Request</summary>
    public class TranslationRequestModel
    {
        /// <summary>Translation input content settings.</summary>
        [JsonProperty("content", Required = Newtonsoft.Json.Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public Content Content { get; set; }

        /// <summary>Translation definition.</summary>
        [JsonProperty("definition", Required = Newtonsoft.Json.Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public TranslationDefinition Definition { get; set; }

        /// <summary>Language Pair</summary>
        [JsonProperty("languagePair", Required = Newtonsoft.Json.Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public LanguagePair LanguagePair { get; set; }
    }

    /// <summary>Translation session settings.</summary>
    public class TranslationRequestSetting
    {
        /// <summary>Translation analysis settings.</summary>
        [JsonProperty("analysis", Required = Newtonsoft.Json.Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisSettings Analysis { get; set; }

        /// <summary>Mode of translation output.</summary>
        [JsonProperty("favour", Required = Newtonsoft.Json.Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public TranslationRequestSettingFavour? Favour { get; set; }

        /// <summary>Mask describing the unsafe characters.</summary>
        [JsonProperty("mask", Required = Newtonsoft.Json.Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<bool> Mask { get; set; }

        /// <summary>Translation terminology settings.</summary>
        [JsonProperty("terminology", Required = Newtonsoft.Json.Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public TerminologySetting Terminology { get; set; }

        /// <summary>Translation settings.</summary>
        [JsonProperty("translation", Required = Newtonsoft.Json.Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public TranslationSetting Translation { get; set; }

        /// <summary>Translation system description.</summary>
        [JsonProperty("system", Required = Newtonsoft.Json.Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public object System { get; set; }

        /// <summary>Defines the properties of the translation output.</summary>
        [JsonProperty("outputFormat", Required = Newtonsoft.Json.Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public TranslationRequestSettingOutputFormat? OutputFormat { get; set; }
    }
}
