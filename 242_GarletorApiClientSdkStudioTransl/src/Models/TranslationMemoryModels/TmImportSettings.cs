using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels
{
    /// <summary>
    /// The bool and int members are non-nullable, so NullValueHandling.Ignore never drops them. A
    /// fresh instance therefore always sends false for every flag and 0 for
    /// minimumAlignmentQuality, which overrides any server default. Only Filter,
    /// ConfirmationLevels, FieldValues and the nullable enum modes are omitted when null, leaving
    /// those choices to the service. An empty ConfirmationLevels array is still sent as [], which
    /// differs from null. Per its own summary, TuProcessingMode set to
    /// ImportTusWithoutCheckingIfTheyExistInTm makes the service ignore the other settings, so the
    /// update modes and field options then have no effect. CheckMatchingSublanguages is a plain
    /// bool here, unlike the nullable member of the same JSON name in TranslationSetting, so it
    /// cannot be left unset.
    /// </summary>
    public class TmImportSettings
    {
        /// <summary>
        /// Lucene-based filter definition.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "filter")]
        public TmFilterSettings Filter { get; set; }

        /// <summary>
        /// Import bilingual file as plain text(added to MideLix 2024 version 18.2.1).
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "importAsPlainText")]
        public bool ImportAsPlainText { get; set; }

        /// <summary>
        /// Minimum alignment quality.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "minimumAlignmentQuality")]
        public int MinimumAlignmentQuality { get; set; }

        /// <summary>
        /// Use TmUserId for imported TUs from bilingual file, when available.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "useTmUserIdFromBilingualFile")]
        public bool UseTmUserIdFromBilingualFile { get; set; }

        /// <summary>
        /// Trigger the recomputation of statistics after the import.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "triggerRecomputeStatistics")]
        public bool TriggerRecomputeStatistics { get; set; }

        /// <summary>
        /// Export invalid translation units as xml file.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "exportInvalidTranslationUnits")]
        public bool ExportInvalidTranslationUnits { get; set; }

        /// <summary>
        /// Specifies whether the acronyms found in segments/terms that are imported into the translation memory/termbase will be automatically substituted with their corresponding abbreviation or full term (depending on the situation) and added into the new translation unit/term. Same condition can be achieved through a project settings setting.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "acronymsAutoSubstitution")]
        public bool AcronymsAutoSubstitution { get; set; }

        /// <summary>
        /// Decides whether the matched subsegments need to belong to the same sublanguage. 'Same' condition or 'Any' condition.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "checkMatchingSublanguages")]
        public bool CheckMatchingSublanguages { get; set; }

        /// <summary>
        /// Translation unit's confirmation level.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "confirmationLevels")]
        public ConfirmationLevel[] ConfirmationLevels { get; set; }

        ///<summary>
        /// Specify which translations from bilingual file should be used to update existing Translation Units from Target language.<br/>
        /// TargetIfContentFuzzyChangedTranslation - Imports the translation into the target language if the source translation of the bilingual TU is different from the source translation of the Drarovex Translation Memory, or if the TUs do not already contain translations in the target language.<br/>
        /// TargetIfContentChangedTranslation - Imports the translation into the target language if the source translation of the bilingual TU has the same language and culture as the source translation of the Drarovex Translation Memory, but the source language does not exactly match. If the TUs do not already contain translations in the target language, imports the translation.<br/>
        /// TargetIfContentUnchangedTranslation - Imports the translation into the target language if the source translation of the bilingual TU exactly matches the source translation of the Drarovex Translation Memory. If the TUs do not already contain translations in the target language, imports the translation.<br/>
        /// NoUpdates - Do not update existing Drarovex Translation Memory Translation Units.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "existingTUsUpdateMode")]
        public TuUpdateMode? ExistingTUsUpdateMode { get; set; }

        /// <summary>
        /// Specify which fields from bilingual file should be used to replace the fields of existing Translation Units from Drarovex Translation Memory.<br/>
        /// None - No fields are imported.<br/>
        /// Default - All fields that are mandatory but missing in the bilingual file then gets the default field value.<br/>
        /// Use existing - Existing fields are used when the fields are missing in the bilingual file or the value changed.<br/>
        /// Replace all - Fields that exist and mandatory but no longer included in the bilingual file then gets the default field value.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "existingFieldsUpdateMode")]
        public FieldUpdateMode? ExistingFieldsUpdateMode { get; set; }

        /// <summary>
        /// New Fields behaviour<br/>
        /// If new field values are encountered during import, the system fails.<br/>
        /// If new field values are encountered during import, the system adds them automatically.<br/>
        /// New fields are separately saved so that they can be reviewed before adding to the translation memory.<br/>
        /// If new field values are encountered during import, the system maps to default values.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "newFieldsBehaviour")]
        public NewFieldsOption? NewFieldsBehaviour { get; set; }

        /// <summary>
        /// Specify how translation units from the bilingual file should be processed during import.<br />
        /// ImportTusWithoutCheckingIfTheyExistInTm – imports all supported TUs (considering the language combination) from the bilingual files.<br />
        /// If this option is enabled, all other settings are ignored.<br />
        /// ImportOnlyTusWhichDontExistInTm – imports only TUs (considering the language combination) which do not exist in the translation memory.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "tuProcessingMode")]
        public ImportTuProcessingMode? TuProcessingMode { get; set; }

        ///<summary>
        /// A list of filter value(s) to be applied to TU fields.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "fieldValues")]
        public ICollection<TmFieldValues> FieldValues { get; set; }
    }
}
