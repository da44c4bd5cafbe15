/*
 * Subsegment results collection that also carries the source segment as a fragment.
 */
using Garletor.Core.Bcm.BcmModel;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class LegacySubsegmentFragmentSearchResultsCollection : LegacySubsegmentSearchResultsCollectionBase
    {
        public Fragment SourceSegment { get; set; }
    }
}
