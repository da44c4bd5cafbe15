/*
 * Collects paragraph units keyed by the integer in their "StartsAt" context metadata and hands
 * them out one at a time in ascending order of that position. ParagraphUnits builds the ordered
 * list on first read and caches it, so units added after that first read are never returned.
 * SetCurrentParagraphUnit then consumes that list from its head.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class GlossaryDocumentWriterContext : IWriterContext
    {
        private readonly Dictionary<int, IParagraphUnit> _paragraphUnitsByEntityPositions;
        private IList<IParagraphUnit> _orderedParagraphUnits;

        public GlossaryDocumentWriterContext()
        {
            _paragraphUnitsByEntityPositions = new Dictionary<int, IParagraphUnit>();
        }

        public bool HasParagraphUnits()
        {
            return ParagraphUnits.Any();
        }

        public IParagraphUnit CurrentParagraphUnit { get; private set; }

        /// <summary>
        /// The null-coalescing assignment sorts only once. HasParagraphUnits and
        /// SetCurrentParagraphUnit both trigger it.
        /// </summary>
        public IEnumerable<IParagraphUnit> ParagraphUnits => _orderedParagraphUnits ?? (_orderedParagraphUnits = OrderParagraphUnitsByStartIndex());

        public void Add(IParagraphUnit paragraph)
        {
            var entityPosition = GetPosition(paragraph);

            // TryParse leaves 0 when the metadata is missing or not numeric, so such units are
            // silently dropped, as are negative positions.
            if (entityPosition <= 0)
            {
                return;
            }

            // Dictionary.Add throws ArgumentException if two units share the same StartsAt value.
            _paragraphUnitsByEntityPositions.Add(entityPosition, paragraph);           
        }

        private int GetPosition(IParagraphUnit paragraph)
        {
            var position = paragraph.GetDefaultContextMetadata("StartsAt");
            int.TryParse(position, out var entityPosition);
            return entityPosition;
        }

        private IList<IParagraphUnit> OrderParagraphUnitsByStartIndex()
        {
            return _paragraphUnitsByEntityPositions.OrderBy(pair => pair.Key).Select(pair => pair.Value).ToList();
        }

        public void SetCurrentParagraphUnit()
        {
            if (!ParagraphUnits.Any())
            {
                CurrentParagraphUnit = null;
                return;
            }

            // The ParagraphUnits check above guarantees _orderedParagraphUnits exists here.
            // Removing index 0 consumes the unit, so units at positions 7, 3 and 12 come out as 3,
            // 7, 12, and the next call sets null.
            CurrentParagraphUnit = _orderedParagraphUnits.FirstOrDefault();
            _orderedParagraphUnits.RemoveAt(0);
        }
    }
}
