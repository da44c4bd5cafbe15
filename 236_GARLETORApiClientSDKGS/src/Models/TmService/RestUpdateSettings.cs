using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Every member is nullable and uses Include handling, so an unset option goes out as an explicit
    /// JSON null rather than being left out.
    /// </summary>
    public class RestUpdateSettings
    {
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? AcronymsAutoSubstitution { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool? CheckMatchingSublanguages { get; set; }

        /// <summary>
        /// StringEnumConverter sends the member name, so renaming an enum member changes what the
        /// service receives.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestImportTUProcessingMode? TuProcessingMode { get; set; }

        /// <summary>
        /// ItemConverterType applies the string conversion to each element of the array, not to the
        /// array itself.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(StringEnumConverter), ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public RestConfirmationLevel[] ConfirmationLevels { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestTUUpdateMode? ExistingTUsUpdateMode { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestFieldUpdateMode? ExistingFieldsUpdateMode { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestNewFieldsOption? NewFieldsBehaviour { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<RestFieldValue> FieldValues { get; set; }
    }
}
