namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    // Determines how the import as perfomed and what settings are
    // applied to translation units during import.
    public class RestImportSettings
    {
        // if true, RC automatically makes alignments for acronyms or removes the
        // alignments if they are changed to something else
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? AcronymsAutoSubstitution { get; set; }

        // if true, sublanguages of the language directions provided in the request
        // will be threated as one and a sublanguage sequence of the source and the
        // target langueage directions is checked, otherwise only language direction
        // with exact match will be used for request
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? CheckMatchingSublanguages { get; set; }

        // define the minimum alignment quality in percents. used to invalidate
        // translations pairs if the quality is below the value
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public int? MinimumAlignmentQuality { get; set; }

        // define the minimum confirmation level a translation must have in order to be
        // included in the import to the server. this can be set as list of username and
        // the server, when multiple values are set and an array of levels id specified
        // translation pair will be imported if it matches all requirements
        [JsonProperty(ItemConverterType = typeof(StringEnumConverter),
            ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public RestConfirmationLevel[] ConfirmationLevels { get; set; }

        /// <summary>
        /// Update modes serialize as enum names and are sent as null when unset.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestTUUpdateMode? ExistingTUsUpdateMode { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestFieldUpdateMode? ExistingFieldsUpdateMode { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestNewFieldsOption? NewFieldsBehaviour { get; set; }

        // define which id will be used for the imported translations - the one declared
        // in the transit file or the one sent in the request
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestImportTUProcessingMode? TuProcessingMode { get; set; }

        // signal the server to import only the plain text from the body, disregarding the
        // SDLXLIFF tags; this can be useful for languages where no proper tokenization has
        // been implemented yet and can cause translations unit elements not to be uploaded
        // to the server
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? ImportAsPlainText { get; set; }

        // set custom meta data to the imported translation units
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<RestFieldValue> FieldValues { get; set; }

        // if set, only add translation units that match the specified filter
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public RestFilterExpression Filter { get; set; }

        // if false, the TM user id is overwritten with the user which starts the job
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? UseTmUserIdFromBilingualFile { get; set; }

        // if set to true, language directions in the TM will be updated when the import change
        // their contents, th recomputation is done asynchronously and will not affect the running
        // job - so the state of the language direction statistucs is not guaranteed to be 100%
        // accurate until the recompute job is finished
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? TriggerRecomputeStatistics { get; set; }

        /// <summary>
        /// Sent as an explicit null when unset, like the other nullable settings.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? ExportInvalidTranslationUnits { get; set; }
    }
}
