/*
 * A subsegment result collection that also carries the source segment fragment.
 */
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TmService.Sdk.Model.Search.Legacy
{
    public class LegacySubsegmentFragmentSearchResultsCollection:LegacySubsegmentSearchResultsCollectionBase
    {
        public Fragment SourceSegment { get; set; }
    }
}
