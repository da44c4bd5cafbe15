/*
 * Holds the formatting state that applies while a MIF paragraph is processed: the current
 * paragraph format, the last inline font, the last conditional and a symbol font name. Reset
 * clears only three of them, so LastConditional keeps its value across resets.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara
{
    internal class ParaFormattingContext
    {
        public Pgf CurrentParagraphFormatting { get; set; }

        public Font LastAppliedInlineFormatting { get; set; }
        
        public MifObjectModel.Conditional.Conditional LastConditional { get; set; }

        public string SymbolFontName { get; set; }

        public void Reset()
        {
            CurrentParagraphFormatting = null;
            LastAppliedInlineFormatting = null;
            SymbolFontName = null;
        }
    }
}
