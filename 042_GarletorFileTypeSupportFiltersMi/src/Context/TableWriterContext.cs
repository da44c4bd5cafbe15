/*
 * Holds writer-side table state: the paragraph units cached in arrival order, whether the table is
 * non-translatable, and whether a bidi visual setting was found, which starts out false.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class TableWriterContext
    {
        public TableWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
            BidiVisualWasFound = false;
        }

        /// <summary>
        /// Caches the pu while the paragraph writer is inside the table.
        /// </summary>
        private readonly IList<IParagraphUnit> _paragraphUnits;

        /// <summary>
        /// The list itself is exposed, so callers can change the cache directly.
        /// </summary>
        public IList<IParagraphUnit> ParagraphUnits => _paragraphUnits;

        public bool IsNonTranslatableTable { get; set; }

        public virtual bool BidiVisualWasFound { get; set; }

        public void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }
    }
}
