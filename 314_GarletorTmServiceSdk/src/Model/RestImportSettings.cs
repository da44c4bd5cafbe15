using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Every property is nullable and always written, so an unset option is sent as an explicit
    /// null; the defaults described on each property apply to those nulls.
    /// ReferenceLoopHandling.Error makes a reference loop inside these values fail serialization
    /// instead of being skipped.
    /// </summary>
    public class RestImportSettings
    {
        /// <summary>
        /// Only apply automatic substitution pattern for acronyms.  Example: No->N.o
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? AcronymsAutoSubstitution { get; set; }

        /// <summary>
        /// for imports of RestEditTranslationUnits, this means that the sublanguage has to match as well for the translation unit to be updated.
        /// for other imports, this parameter is ignored.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? CheckMatchingSublanguages { get; set; }

        /// <summary>
        /// Only applied to existing TUs. 
        /// If lower than the threshold, will not be treated as existing TU.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public int? MinimumAlignmentQuality { get; set; }

        /// <summary>
        /// Only used for import into TM stage.
        /// If this array is empty or missing, all TUs are imported. 
        /// If this array is provided, only TUs whose confirmation levels are included in the array will be imported
        /// 
        /// Omitted Mode is the best way to handle segments.  
        /// To send omitted mode is equivalent to the following parameter.
        /// TU.ConfirmationLevel != TranslationMemoryConfirmationLevel.Omitted 
        /// =================================
        /// TU.ConfirmationLevel = [ConfirmationLevel1, ConfirmationLevel2] -- inclusive
        /// TU.ConfirmationLevel != [ConfirmationLevel1, ConfirmationLevel2] -- exclusive
        /// Equivalent to translation memory setOmittedSegmentEdit(boolean); 
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(StringEnumConverter), ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public RestConfirmationLevel[] ConfirmationLevels { get; set; }
        
        /// <summary>
        /// The list of auto-generated fields to add to imported TUs - this can be used to get around
        /// the current limitation of no control over auto-generated date, time or user fields
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<RestFieldValue> FieldValues { get; set; }

        /// <summary>
        /// for imports of RestEditTranslationUnits, this is the filter expression
        /// to be applied - if it is null, the import must set one
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public RestFilterExpression Filter { get; set; }

        /// <summary>
        /// Default: false.  Taken as general setting from ExistingTUUpdateMode
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestTUUpdateMode? ExistingTUsUpdateMode { get; set; }

        /// <summary>
        /// Default: Overwrite. 
        /// Overwrite - update the field to incoming value  or  Remove - remove the field from the TU
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestFieldUpdateMode? ExistingFieldsUpdateMode { get; set; }

        /// <summary>
        /// Default: UseIncoming.  
        /// UseIncoming - incoming values take precedence on tie.  All fields are created  
        /// or IgnoreIncoming - do not import unknown fields and tie fields creation will be treated as a failure
        /// or CreateNew - imports unknown fields by creating new fields with unique name  
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestNewFieldsOption? NewFieldsBehaviour { get; set; }

        /// <summary>
        /// Default: ImportSourceTargetAsIs.  
        /// MakeTargetSameAsSource - process segments so that target match source (copy whitespaces from Source or create missing ones).  
        /// ImportSourceTargetAsIs - Import TUs without any processing done to them.    
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestImportTUProcessingMode? TuProcessingMode { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? ImportAsPlainText { get; set; }

        /// <summary>
        /// Whether to use the TmUserId property from the import file as the TmUserId instead or ignore it.
        /// Default: false
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? UseTmUserIdFromBilingualFile { get; set; }
        
        /// <summary>
        /// Whether to trigger asyncronous recompute statistics (will delay TM availability)
        /// Default: true
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? TriggerRecomputeStatistics { get; set; }
        
        /// <summary>
        /// Export Invalid Translation Units
        /// Default: false
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? ExportInvalidTranslationUnits { get; set; }
    }
}
