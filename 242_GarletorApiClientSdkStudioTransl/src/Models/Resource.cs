using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models
{
    /// <summary>
    /// TM or termbase used by a translation engine.
    /// </summary>
    public class Resource
    {
        /// <summary>
        /// unique id of the resource
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// name of the resource
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// type of the resource: TM or TB
        /// </summary>
        public ResourceType Type { get; set; }

        /// <summary>
        /// source language id (e.g en-US)
        /// </summary>
        public string SourceLanguage { get; set; }

        /// <summary>
        /// target language id (e.g fr-FR)
        /// </summary>
        public string TargetLanguage { get; set; }

        /// <summary>
        /// list of target language ids supported by by the source language
        /// </summary>
        public List<string> AllTargetLanguages { get; set; }

        /// <summary>
        /// Indicates whether a details endpoint exists for the resource
        /// </summary>
        public bool HasDetails { get; set; }

        /// <summary>
        /// These capability flags are nullable, so null means the response gave no value rather
        /// than false.
        /// </summary>
        public bool? CanTranslate { get; set; }
        public bool? CanConcordance { get; set; }
        public bool? CanUpdate { get; set; }

        /// <summary>
        /// The penalty value for matches originated from this resource (TM or TB)
        /// </summary>
        public int Penalty { get; set; }

        /// <summary>
        /// indicated whether the resource can be used for smart review
        /// </summary>
        public bool? CanSmartReview { get; set; }
    }
}
