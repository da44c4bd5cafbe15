/*
 * Data shared by search hits: the cascade entry index, context data, memory placeables, placeable
 * associations to the document, and the scoring breakdown.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;

    public class RestSearchResultBase
    {
        public int CascadeEntryIndex { get; set; }
        public TuContext ContextData { get; set; }
        public List<RestPlaceable> MemoryPlaceables { get; set; }
        public List<RestPlaceableAssociation> PlaceableAssociations { get; set; }
        public RestScoringResult ScoringResult { get; set; }
    }
}
