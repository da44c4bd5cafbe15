/*
 * Request body for a subsegment search: a document plus its settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.Core.Bcm.BcmModel;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestSubsegmentSearch
    {
        /// <summary>
        /// The attribute includes null and default values, so a missing document is sent as null
        /// rather than left out. A reference loop throws instead of being skipped.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public Document SearchDocument { get; set; }

        /// <summary>
        /// Settings is written under the same rules as the document.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public RestSubsegmentSearchSettings Settings { get; set; }
    }
}
