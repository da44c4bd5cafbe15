/*
 * A legacy subsegment hit that carries the memory unit and translation proposal fragments.
 */
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TmService.Sdk.Model.Search.Legacy
{
    public class LegacySubsegmentFragmentSearchResult:LegacySubsegmentSearchResultBase
    {
        public Fragment MemoryTranslationUnit { get; set; }
        public Fragment TranslationProposal { get; set; }
    }
}
