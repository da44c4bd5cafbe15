using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Applies the same field values to every unit listed in TuIDs.
    /// </summary>
    public class RestTuApplyFields
    {
        /// <summary>
        /// Written even when false, so the service always gets an explicit choice.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool Overwrite { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public RestFieldValue[] FieldValues { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public RestTranslationUnitIdentifer[] TuIDs { get; set; }
    }
}
