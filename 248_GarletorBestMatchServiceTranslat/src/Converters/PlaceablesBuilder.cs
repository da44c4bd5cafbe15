/*
 * Turns dynamic JSON arrays into translation-memory placeable objects: each element's
 * sourceTokenIndex, targetTokenIndex and type fields become a Placeable, and association elements
 * pair a document-side placeable with a memory-side one. The two methods share no state and can be
 * called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    /// <summary>
    /// Builds placeables from JSON
    /// </summary>
    public class PlaceablesBuilder
    {
        public List<Placeable> BuildMemoryPlaceables(dynamic placeables)
        {
            // Input with no child values yields null rather than an empty list, so callers must
            // check for null.
            if (!placeables.HasValues)
            {
                return null;
            }
            var memoryPlaceables = new List<Placeable>();
            foreach (var placeable in placeables)
            {
                // The type text goes through the inherited Enum.Parse, which is case-sensitive and
                // throws for a name not in PlaceableType.
                var memoryPlaceable = new Placeable
                {
                    SourceTokenIndex = (int)placeable.sourceTokenIndex,
                    TargetTokenIndex = (int)placeable.targetTokenIndex,
                    Type = (PlaceableType)PlaceableType.Parse(typeof(PlaceableType), placeable.type.Value)
                };
                memoryPlaceables.Add(memoryPlaceable);
            }
            return memoryPlaceables;
        }

        public List<PlaceableAssociation> BuildPlaceableAssociations(dynamic associations)
        {
            // Same rule as for placeables: empty input returns null, not an empty list.
            if (!associations.HasValues)
            {
                return null;
            }
            var placeableAssociations = new List<PlaceableAssociation>();
            foreach (var association in associations)
            {
                var sourcePlaceable = new Placeable
                {
                    SourceTokenIndex = (int)association.document.sourceTokenIndex.Value,
                    TargetTokenIndex = (int)association.document.targetTokenIndex.Value,
                    Type = (PlaceableType)PlaceableType.Parse(typeof(PlaceableType), association.document.type.Value)
                };
                var targetPlaceable = new Placeable
                {
                    SourceTokenIndex = (int)association.memory.sourceTokenIndex.Value,
                    TargetTokenIndex = (int)association.memory.targetTokenIndex.Value,
                    Type = (PlaceableType)PlaceableType.Parse(typeof(PlaceableType), association.memory.type.Value)
                };
                // The placeable built from the document object is the first constructor argument
                // and the memory one the second.
                var pa = new PlaceableAssociation(sourcePlaceable, targetPlaceable);
                placeableAssociations.Add(pa);
            }
            return placeableAssociations;
        }
    }
}
