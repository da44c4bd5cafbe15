/*
 * Groups the project-level settings that ProjectModelDownload carries under "projectSettings":
 * standard and status penalties, field updates, penalty filters, tag and QA checking, hard filter,
 * general, terminology, TQE, TM update and term lookup settings. Each is an optional nested object
 * or collection keyed by the name in its JsonProperty attribute. Any that is null is omitted on
 * write and skipped on read.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class ProjectSettings
    {
        [JsonProperty("standardPenaltySettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StandardPenaltySettings StandardPenaltySettings { get; set; }

        [JsonProperty("translationUnitStatusPenaltySettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationUnitStatusPenaltySettings TranslationUnitStatusPenaltySettings { get; set; }

        /// <summary>
        /// The JSON key is "updateFieldsSettings" while the property is FieldUpdateSettings. Only
        /// the key string has to match the payload, so renaming the property keeps the mapping but
        /// changing the string breaks it.
        /// </summary>
        [JsonProperty("updateFieldsSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FieldValue> FieldUpdateSettings { get; set; }

        /// <summary>
        /// Read and written under "penaltyFilters", not under the property name.
        /// </summary>
        [JsonProperty("penaltyFilters", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<PenaltyFilter> PenaltyFilterSettings { get; set; }

        /// <summary>
        /// Stored under "tagCheckerSettings", although the type and property say TagVerifier.
        /// </summary>
        [JsonProperty("tagCheckerSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TagVerifierSettings TagVerifierSettings { get; set; }

        [JsonProperty("qaCheckerSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public QACheckerSettings QACheckerSettings { get; set; }

        [JsonProperty("hardFilter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HardFilter HardFilter { get; set; }

        [JsonProperty("generalSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public GeneralSettings GeneralSettings { get; set; }

        [JsonProperty("terminologyVerifierSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TerminologyVerifierSettings TerminologyVerifierSettings { get; set; }

        [JsonProperty("tqeSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TqeSettings TqeSettings { get; set; }

        [JsonProperty("updateTmSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UpdateTmSettings UpdateTmSettings { get; set; }

        [JsonProperty("lookupTermsSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LookupTermsSettings LookupTermsSettings { get; set; }
    }
}
