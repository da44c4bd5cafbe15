/*
 * Gathers paragraph units keyed by their "StartsAt" context metadata and hands them out one at a
 * time in ascending start position. The ordered list is built on the first read of ParagraphUnits
 * and cached, and SetCurrentParagraphUnit consumes it from the front. Units added after that first
 * read do not appear in the cached list.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class NumberingWriterContext : IWriterContext
    {
        private readonly Dictionary<int, IParagraphUnit> _paragraphUnitsByEntityPositions;
        private IList<IParagraphUnit> _orderedParagraphUnits;

        public NumberingWriterContext()
        {
            _paragraphUnitsByEntityPositions = new Dictionary<int, IParagraphUnit>();
        }

        public void Add(IParagraphUnit paragraph)
        {
            var key = GetPosition(paragraph);
            // Dictionary.Add throws if two units share a start position, and int.Parse throws when
            // the metadata is not a whole number.
            _paragraphUnitsByEntityPositions.Add(key, paragraph);
        }

        private int GetPosition(IParagraphUnit paragraph)
        {
            var startIndex = paragraph.GetDefaultContextMetadata("StartsAt");
            return int.Parse(startIndex);
        }

        public IParagraphUnit CurrentParagraphUnit { get; private set; }

        public IEnumerable<IParagraphUnit> ParagraphUnits
        {
            get
            {
                // Later calls to SetCurrentParagraphUnit remove from this cached list; with three
                // units and one such call, this yields two.
                return _orderedParagraphUnits ?? (_orderedParagraphUnits = OrderParagraphUnitsByStartIndex());
            }
        }

        private IList<IParagraphUnit> OrderParagraphUnitsByStartIndex()
        {
            return _paragraphUnitsByEntityPositions.OrderBy(pair => pair.Key)
                .Select(pair => pair.Value)
                .ToList();
        }

        public void SetCurrentParagraphUnit()
        {
            // Reading ParagraphUnits builds the cache if needed, so _orderedParagraphUnits is not
            // null below.
            if (!ParagraphUnits.Any())
            {
                CurrentParagraphUnit = null;
                return;
            }

            CurrentParagraphUnit = _orderedParagraphUnits.FirstOrDefault();
            _orderedParagraphUnits.RemoveAt(0);
        }

        public bool HasParagraphUnits()
        {
            // Checks stored units, not remaining ones, so it stays true after every unit has been
            // handed out.
            return _paragraphUnitsByEntityPositions.Any();
        }
    }
}
