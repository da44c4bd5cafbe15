/*
 * Decides, for each markup entity the writer reads, whether to pass it through the fallback
 * consumer or to replace it with the translated content of the current paragraph unit. The unit's
 * "StartsAt" and "EndsAt" context metadata mark the entity positions it covers. Entities strictly
 * inside that range, or at a start equal to the end, are replaced. Replacement publishes the
 * unit's events only once, and _contentReplacedUntilPosition records the end position already
 * written. Entities inside a complex field are never sent to fallback.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer
{
    internal class ReplaceTargetContentRoute
    {
        private readonly Func<IParagraphUnit> _currentParagraphUnit;
        private readonly FallbackEntityConsumer _fallbackConsumer;
        private readonly BidiService _bidiService;
        private readonly ParagraphUnitEventsPublisherService _paragraphUnitEventsPublisherService;
        /// <summary>
        /// End position of the last published paragraph unit, used to avoid publishing the same
        /// unit twice. It is reset when an entity at position 0 arrives.
        /// </summary>
        private int _contentReplacedUntilPosition;
        private IParagraphUnit _paragraphUnit;
        public ReplaceTargetContentRoute(Func<IParagraphUnit> currentParagraphUnit, FallbackEntityConsumer fallbackConsumer, ParagraphUnitEventsPublisherService paragraphUnitEventsPublisherService, BidiService bidiService)
        {
            _currentParagraphUnit = currentParagraphUnit;
            _fallbackConsumer = fallbackConsumer;
            _paragraphUnitEventsPublisherService = paragraphUnitEventsPublisherService;
            _bidiService = bidiService;
        }

        public void Handle(Entity entity)
        {
            // This must run first so that a stale counter cannot suppress publishing for a unit
            // whose range repeats a value from before the reset.
            ResetPositionCounterForEachNewFile(entity.Position);

            _paragraphUnit = _currentParagraphUnit();

            // Entities that are not replaced are not written here. The unit's events are published
            // only for entities that fall inside its range.
            if (CanConsumeFallback(entity))
            {
                _fallbackConsumer.Consume(entity);
                return;
            }

            PublishMarkupDataElements();
        }

        private void ResetPositionCounterForEachNewFile(int entityPosition)
        {
            if (entityPosition == 0)
            {
                _contentReplacedUntilPosition = 0;
            }
        }

        private void PublishMarkupDataElements()
        {
            // If the recorded position already equals the unit's end, this unit was published, so
            // the remaining entities inside its range produce nothing. A null end never matches,
            // so publishing goes ahead.
            var contentReplacedUntilPosition = _contentReplacedUntilPosition;
            var structureTagEndPosition = StructureTagEndPosition();

            if ((contentReplacedUntilPosition == structureTagEndPosition) && structureTagEndPosition != null) return;

            _paragraphUnitEventsPublisherService.PublishEventsFromNonEmptyActiveParagraphIncludingProperties(_paragraphUnit);
            // Bidi formatting opened while publishing is closed before the unit's output ends.
            _bidiService.CloseOpenedBidiFormattings();

            // The end is read again after publishing because the current-unit delegate is called
            // anew and may now return a different unit.
            structureTagEndPosition = StructureTagEndPosition();
            if (structureTagEndPosition != null)
            {
                _contentReplacedUntilPosition = structureTagEndPosition.Value;
            }
        }

        private bool CanConsumeFallback(Entity entity)
        {
            var structureTagStartPosition = StructureTagStartPosition();
            var structureTagEndPosition = StructureTagEndPosition();

            // Fallback applies when no unit positions exist or the entity lies outside the range,
            // and in either case only if the entity is not inside a complex field.
            return (DocumentDoesNotContainParagraphUnits(structureTagStartPosition, structureTagEndPosition) ||
                    !NeedsToBeReplaced(entity, structureTagStartPosition, structureTagEndPosition)) &&
                   !IsInsideComplexField(entity);
        }

        private bool IsInsideComplexField(Entity entity)
        {
            if (_paragraphUnit == null)
            {
                return false;
            }

            // The stored string is turned into a list of positions by ToList. A field whose end is
            // not yet processed counts as open, so every entity at or after its start matches.
            var contextComplexFieldPositions = _paragraphUnit.GetDefaultContextMetadata("ComplexFieldPositions");
            if (string.IsNullOrWhiteSpace(contextComplexFieldPositions))
            {
                return false;
            }

            var complexFieldPositions = contextComplexFieldPositions.ToList();

            return complexFieldPositions != null && complexFieldPositions.Any(p => p.Start <= entity.Position && (!p.IsEndProcessed || p.End >= entity.Position));
        }

        private bool NeedsToBeReplaced(Entity entity, int? structureTagStartPosition, int? structureTagEndPosition)
        {
            // Both bounds are exclusive. With StartsAt 10 and EndsAt 20, position 15 is replaced,
            // while positions 10 and 20 go to fallback.
            var isInsideStructureTag = (entity.Position > structureTagStartPosition) && (entity.Position < structureTagEndPosition) && structureTagStartPosition != null && structureTagEndPosition != null;
            // This covers a unit of zero width. With StartsAt 12 and EndsAt 12, the entity at 12
            // is replaced.
            var isStartOrEndStructureTagPosition = (entity.Position == structureTagStartPosition) && (structureTagStartPosition == structureTagEndPosition);

            return isInsideStructureTag || isStartOrEndStructureTagPosition;
        }

        private bool DocumentDoesNotContainParagraphUnits(int? structureTagStartPosition, int? structureTagEndPosition)
        {
            return structureTagStartPosition == null || structureTagEndPosition == null;
        }

        private int? StructureTagEndPosition()
        {
            // Each position lookup also refreshes _paragraphUnit, which IsInsideComplexField reads
            // later.
            _paragraphUnit = _currentParagraphUnit();

            return _paragraphUnit == null ? (int?) null : Convert.ToInt32(_paragraphUnit.GetDefaultContextMetadata("EndsAt"));
        }

        private int? StructureTagStartPosition()
        {
            _paragraphUnit = _currentParagraphUnit();

            return _paragraphUnit == null ? (int?) null : Convert.ToInt32(_paragraphUnit.GetDefaultContextMetadata("StartsAt"));
        }
    }
}
