using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService
{
    /// <summary>
    /// Every member is optional; null members are left out of the request JSON.
    /// </summary>
    public class TranslationRequestSetting
    {
        /// <summary>
        /// Defines the behaviour around concordance/background analysis
        /// </summary>
        [JsonProperty("analysis", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisSettings Analysis { get; set; }

        /// <summary>
        ///  Favour property influences which TM, MT or TUs to choose in translation process. Dependent on the confidence level defined in others - terminology and translation Options(e.g. RBMT).Confidence level can be defined in the range of 0.1 to 2.0.If the confidence level is defined to 2.0 the Least amount of matches is expected as the Favour property would be more confident in TM, MT or TUs chosen. The more you move your CL towards confidence level 1.0, the more matches you get. Therefore if you are not aware what fluency or adequacy your MT system is of, it is recommended to keep the confidence level high (e.g. 2.0), so that only very high quality MT results are returned. This, in turn, will also influence the quality of the translation. As an example, if you have a 2 sample sentence(s) that has/have a match in a TM, but the TM match doesn't go above the terminology threshold, perhaps due to a domain mismatch, the Machine Translation will be returned.Favour option can be set to Translation || Tm.
        ///'Translation' setting means that the Implicit Machine Translation will be returned(if available) even when the match in TM is found.
        ///'TM' - when this option is set and if there is a translation match from the TM and there is an Implicit MT from the MT engine, priority will be given to whatever appears in the TM.This means that if the MT system is performing poorly in a given context or for a given termbase, then having this option selected will ensure that the potentially 'dodgy' MT output do not appear.
        /// </summary>
        [JsonProperty("favour", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationRequestSettingFavour? Favour { get; set; }

        /// <summary>
        /// Indicates which items of the request should be masked in the response. A list of Boolean values. The interpretation of
        /// this list is driven by the Definition used in the initial Translation request.
        /// </summary>
        [JsonProperty("mask", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<bool> Mask { get; set; }

        /// <summary>
        /// Defines the behaviour of terminology during translation/concordance/background analysis
        /// </summary>
        [JsonProperty("terminology", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TerminologySetting Terminology { get; set; }

        /// <summary>
        /// Defines the behaviour of translation engines and resources for both translation and concordance/background analysis
        /// </summary>
        [JsonProperty("translation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationSetting Translation { get; set; }

        /// <summary>
        /// System options (authorization token)
        /// </summary>
        [JsonProperty("system", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object System { get; set; }

        /// <summary>
        /// Defines the requested output format.
        /// </summary>
        [JsonProperty("outputFormat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationRequestSettingOutputFormat? OutputFormat { get; set; }
    }
}
