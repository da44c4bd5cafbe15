/*
 * Collects the paragraph units written for charts, in the order they arrive, and remembers which
 * file and which paragraph unit are being processed. Callers set the current file and unit through
 * the two setters, and the stored units are read back through a read-only enumerable view.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML
{
    internal class ChartWriterContext : ISequencedFilesWriterContext, IWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;
        public string CurrentProcessedFile { get; private set; }

        public IParagraphUnit CurrentParagraphUnit { get; private set; }
        public ChartWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
        }

        public IEnumerable<IParagraphUnit> ParagraphUnits => _paragraphUnits;

        /// <summary>
        /// Units are appended with no check for null or duplicates, so the enumerable returns them
        /// exactly as they were added.
        /// </summary>
        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public void SetCurrentProcessedFile(string file)
        {
            CurrentProcessedFile = file;
        }

        public void SetCurrentProcessedParagraphUnit(IParagraphUnit paragraphUnit)
        {
            CurrentParagraphUnit = paragraphUnit;
        }
    }
}
