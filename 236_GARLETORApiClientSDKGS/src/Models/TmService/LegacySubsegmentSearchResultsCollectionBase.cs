/*
 * Source segment feature strings together with one LegacySubsegmentSearchResults entry for each
 * fragment.
 */
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class LegacySubsegmentSearchResultsCollectionBase
    {
        public List<string> SourceSegmentFeatures { get; set; }
        public List<LegacySubsegmentSearchResults> ResultsPerFragment { get; set; }
    }
}
