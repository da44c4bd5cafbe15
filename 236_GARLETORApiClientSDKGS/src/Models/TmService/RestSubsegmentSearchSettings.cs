using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Adds subsegment thresholds; every one is always serialized, with null meaning it is not set.
    /// </summary>
    public class RestSubsegmentSearchSettings : RestSearchSettings
    {
        /// <summary>
        /// Nullable ints, so 0 is sent as 0 and an unset value is sent as null, not dropped.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public int? MinBaselineMatchTokens { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public int? MinBaselineMatchSignificantTokens { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public int? MinFullMatchTokens { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public int? MinFullMatchSignificantTokens { get; set; }

        /// <summary>
        /// Each list item is written as an enum name through the item converter, not as a number.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(StringEnumConverter), ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<RestSubsegmentMatchType> SubsegmentMatchTypes { get; set; }
    }
}
