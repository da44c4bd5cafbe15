/*
 * Groups the subsegment results for one source segment, with no logic.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.Core.Bcm.BcmModel;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestSubsegmentSearchResultsCollection
    {
        /// <summary>
        /// The same Document type that a subsegment search sends.
        /// </summary>
        public Document SourceSegment { get; set; }

        /// <summary>
        /// For example, a fragment with start index 2 and count 3 covers items 2, 3 and 4 of this
        /// list.
        /// </summary>
        public List<string> SourceSegmentFeatures { get; set; }

        /// <summary>
        /// Holds the per-fragment groups, indexed against SourceSegmentFeatures.
        /// </summary>
        public List<RestSubsegmentSearchResults> ResultsPerFragment { get; set; }
    }
}
