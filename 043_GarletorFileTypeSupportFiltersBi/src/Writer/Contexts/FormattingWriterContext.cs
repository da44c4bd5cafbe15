/*
 * Holds the inline formatting state for the paragraph being written: a stack of fonts whose top is
 * the current formatting, plus a flag recording whether the current font has been written.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using FontCoordinate = Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font.Font;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts
{
    class FormattingWriterContext
    {
        public Stack<FontCoordinate> InlineFormattingInParagraph { get; set; }

        /// <summary>
        /// Peeks at the top of the stack without removing it, and gives null rather than throwing
        /// when the stack is empty.
        /// </summary>
        public FontCoordinate CurrentFormatting => InlineFormattingInParagraph.Count > 0 
                                                    ? InlineFormattingInParagraph.Peek() 
                                                    : null;

        public bool CurrentFontWasWritten { get; set; }

        public FormattingWriterContext()
        {
            InlineFormattingInParagraph = new Stack<FontCoordinate>();
            // The flag starts true, so a fresh context does not report a pending unwritten font.
            CurrentFontWasWritten = true;
        }

        public void ClearInlineFormatting()
        {
            InlineFormattingInParagraph.Clear();
        }
    }
}
