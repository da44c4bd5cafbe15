using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// One entry per fragment; SourceFeatureStartIndex and SourceFeatureCount give the slice of the
    /// source features that the fragment covers.
    /// </summary>
    public class RestSubsegmentSearchResults
    {
        public short SourceFeatureStartIndex { get; set; }

        public short SourceFeatureCount { get; set; }

        public short SignificantFeatureCount { get; set; }

        public List<RestSubsegmentSearchResult> Results { get; set; }
    }
}
