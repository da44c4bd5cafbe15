/*
 * One legacy search hit, pairing the memory unit's fragment with the proposed translation
 * fragment.
 */
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TmService.Sdk.Model.Search.Legacy
{
    public class LegacyFragmentSearchResult:RestSearchResultBase
    {
        public Fragment MemoryTranslationUnit { get; set; }

        public Fragment TranslationProposal { get; set; }
    }
}
