/*
 * Holds writer state for header and footer files: the collected paragraph units, the file being
 * written and the paragraph being processed. SwitchCurrentParagraphUnit pushes the current
 * paragraph before replacing it, and SwitchBackParagraphUnit pops it back, so nested switches
 * restore in reverse order. Each switch-back needs a prior switch, because popping an empty stack
 * throws InvalidOperationException.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class HeaderAndFooterWriterContext : ISequencedFilesWriterContext, IWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphs;
        private readonly Stack<IParagraphUnit> _switchedParagraphUnits;

        public HeaderAndFooterWriterContext()
        {
            _paragraphs = new List<IParagraphUnit>();
            _switchedParagraphUnits = new Stack<IParagraphUnit>();
        }

        public IEnumerable<IParagraphUnit> ParagraphUnits => _paragraphs;

        public string CurrentProcessedFile { get; private set; }

        public IParagraphUnit CurrentProcessedParagraph { get; private set; }

        public virtual void AddParagraphUnit(IParagraphUnit paragraph)
        {
            // Units keep insertion order, and duplicates are kept.
            _paragraphs.Add(paragraph);
        }

        public void SetCurrentProcessedFile(string file)
        {
            CurrentProcessedFile = file;
        }

        public void SetCurrentProcessedParagraphUnit(IParagraphUnit paragraphUnit)
        {
            CurrentProcessedParagraph = paragraphUnit;
        }

        public void SwitchCurrentParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // A null current paragraph is pushed too and restored as null.
            _switchedParagraphUnits.Push(CurrentProcessedParagraph);
            CurrentProcessedParagraph = paragraphUnit;
        }

        public void SwitchBackParagraphUnit()
        {
            CurrentProcessedParagraph = _switchedParagraphUnits.Pop();
        }

        public IParagraphUnit CurrentParagraphUnit { get; private set; }       
    }
}
