/*
 * Ties a source segment and its feature strings to the subsegment result groups found for it,
 * listed per fragment.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TmService.Sdk.Model.Search.MultiTm
{
    public class RestSubsegmentFragmentSearchResultsCollection
    {
        public Fragment SourceSegment { get; set; }

        public List<string> SourceSegmentFeatures { get; set; }

        public List<RestSubsegmentFragmentSearchResults> ResultsPerFragment { get; set; }
    }
}
