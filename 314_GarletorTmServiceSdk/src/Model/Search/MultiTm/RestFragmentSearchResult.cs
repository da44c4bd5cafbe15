/*
 * Carries one match from a fragment search: the matched memory unit, its placeables and their
 * associations, the scoring result and the proposed translation, plus context data and a cascade
 * entry index.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TmService.Sdk.Model.Search.MultiTm
{
    public class RestFragmentSearchResult
    {
        public int CascadeEntryIndex { get; set; }

        public TuContext ContextData { get; set; }

        public List<RestPlaceable> MemoryPlaceables { get; set; }

        public Fragment MemoryTranslationUnit { get; set; }

        public List<RestPlaceableAssociation> PlaceableAssociations { get; set; }

        public RestScoringResult ScoringResult { get; set; }

        public Fragment TranslationProposal { get; set; }
    }
}
