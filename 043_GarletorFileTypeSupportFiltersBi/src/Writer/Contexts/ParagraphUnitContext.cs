/*
 * Holds the paragraph units the writer replays against the MIF file, kept in order of where each
 * one starts, plus a pool of secondary units looked up by metadata. Units are first collected with
 * Add; OrderParagraphsByStartingLocation then sorts them and selects the first, and
 * GoToNextParagraph advances, with index -1 meaning no current unit. Entities gathered for the
 * current unit live in CollectedEntities and are cleared on each advance, and the range queries
 * over them depend on that list being in location order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts
{
    internal class ParagraphUnitContext
    {
        private List<GarletorParagraphUnit> _paragraphUnits;
        private readonly List<IParagraphUnit> _subParagraphUnits;
        /// <summary>
        /// Is -1 when no unit is current: before ordering, when the list is empty, or after
        /// stepping past the last unit.
        /// </summary>
        private int _paragraphUnitBeingProcessedIndex;

        public GarletorParagraphUnit CurrentParagraphUnit => _paragraphUnitBeingProcessedIndex != -1 ? _paragraphUnits[_paragraphUnitBeingProcessedIndex] : null;
        public GarletorParagraphUnit PreviousParagraphUnit => _paragraphUnitBeingProcessedIndex > 0 ? _paragraphUnits[_paragraphUnitBeingProcessedIndex - 1] : null;
        public GarletorParagraphUnit NextParagraphUnit => _paragraphUnitBeingProcessedIndex < _paragraphUnits.Count - 1 ? _paragraphUnits[_paragraphUnitBeingProcessedIndex + 1] : null;

        /// <summary>
        /// Needs a current unit, since at index -1 CurrentParagraphUnit is null.
        /// </summary>
        public string CurrentParagraphMainContext => CurrentParagraphUnit.ParagraphUnit.DefaultContext().ContextType;
        public bool SkipHardReturns { get; set; }

        public List<MifEntity> CollectedEntities { get; }

        public ParagraphUnitContext()
        {
            _paragraphUnits = new List<GarletorParagraphUnit>();
            _subParagraphUnits = new List<IParagraphUnit>();
            _paragraphUnitBeingProcessedIndex = -1;
            CollectedEntities = new List<MifEntity>();
        }

        /// <summary>
        /// Units whose default context carries the starts-at metadata become main units; all others
        /// go to the sub-unit pool used by GetAllParagraphsBy.
        /// </summary>
        public void Add(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.DefaultContext().MetaDataContainsKey(FilterConstants.StartsAtMetadataKey))
            {
                _paragraphUnits.Add(new GarletorParagraphUnit(paragraphUnit));
                return;
            }

            _subParagraphUnits.Add(paragraphUnit);
        }

        public void OrderParagraphsByStartingLocation()
        {
            _paragraphUnits = _paragraphUnits.OrderBy(p => p.StartsAt).ToList();

            if (_paragraphUnits.Any())
            {
                _paragraphUnitBeingProcessedIndex = 0;
            }
        }

        /// <summary>
        /// Stepping past the last unit sets the index to -1, so CurrentParagraphUnit returns null
        /// and IsInsideCurrentParagraphUnit returns false.
        /// </summary>
        public void GoToNextParagraph()
        {
            _paragraphUnitBeingProcessedIndex++;

            if (_paragraphUnitBeingProcessedIndex == _paragraphUnits.Count)
            {
                _paragraphUnitBeingProcessedIndex = -1;
            }

            CollectedEntities.Clear();
        }

        public IEnumerable<IParagraphUnit> GetAllParagraphsBy(string metaKey, string metaValue)
        {
            // ToList materialises the matches before removal, because removing from the list while
            // the query still enumerates it would throw; removing them means each sub-unit is
            // handed out at most once.
            List<IParagraphUnit> filteredParagraphUnits = _subParagraphUnits
                .Where(p => p.DefaultContext().GetMetaData(metaKey) == metaValue).ToList();

            foreach (IParagraphUnit paragraphUnit in filteredParagraphUnits)
            {
                _subParagraphUnits.Remove(paragraphUnit);
            }

            return filteredParagraphUnits;
        }

        public bool IsInsideCurrentParagraphUnit(EntityLocation entityLocation)
        {
            if (_paragraphUnitBeingProcessedIndex < 0)
            {
                return false;
            }

            // Only the lower bound is tested, so any location at or after the current unit's start
            // counts as inside.
            return CurrentParagraphUnit.StartsAt.CompareTo(entityLocation) <= 0;
        }

        public bool CurrentParagraphHasMainContextName(string standardContextTypeName)
        {
            var mainParagraphContext = CurrentParagraphUnit.ParagraphUnit.DefaultContext().ContextType;
            return mainParagraphContext == standardContextTypeName;
        }

        public bool CurrentParagraphStartsAt(EntityLocation location)
        {
            return CurrentParagraphUnit.StartsAt.Equals(location);
        }

        public IParagraph GetParagraphContentToPublish(INativeOutputFileProperties outputProperties)
        {
            var paragraphUnit = CurrentParagraphUnit.ParagraphUnit;
            // TargetOnly output publishes the target paragraph; every other restriction publishes
            // the source.
            return outputProperties.ContentRestriction == Framework.NativeApi.ContentRestriction.TargetOnly ? paragraphUnit.Target : paragraphUnit.Source;
        }

        public IParagraph GetParagraphContentToPublish(IParagraphUnit paragraphUnit, INativeOutputFileProperties outputProperties)
        {
            return outputProperties.ContentRestriction == Framework.NativeApi.ContentRestriction.TargetOnly ? paragraphUnit.Target : paragraphUnit.Source;
        }

        /// <summary>
        /// Yields from the entity at the given location until nesting returns to zero. A leaf there
        /// is returned alone, while Start, Leaf, Start, End, End yields all five as the counter
        /// goes 1, 1, 2, 1, 0. Nothing is yielded if no entity has that location.
        /// </summary>
        public IEnumerable<MifEntity> CollectedLeafOrCollectionStartingAt(EntityLocation location)
        {
            var nrOpenCollections = 0;
            foreach (var collectedEntity in CollectedEntities.SkipWhile(e => !e.Location.Equals(location)))
            {
                if (collectedEntity.Type == EntityType.CollectionStartTag)
                {
                    nrOpenCollections++;
                }
                else if (collectedEntity.Type == EntityType.CollectionEndTag)
                {
                    nrOpenCollections--;
                }

                yield return collectedEntity;

                if (nrOpenCollections == 0)
                {
                    break;
                }
            }
        }

        public IEnumerable<MifEntity> CollectedEntitiesInRange(EntityLocation startLocation, EntityLocation endLocation)
        {
            // Both bounds are inclusive, and TakeWhile stops at the first entity past endLocation,
            // so the result is correct only while CollectedEntities is sorted by location.
            return CollectedEntities.SkipWhile(e => e.Location.CompareTo(startLocation) < 0).TakeWhile(e => e.Location.CompareTo(endLocation) <= 0);
        }
    }
}
