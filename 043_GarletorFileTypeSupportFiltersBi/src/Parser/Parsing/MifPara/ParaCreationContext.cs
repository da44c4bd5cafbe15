/*
 * Holds the per-paragraph state shared by the paragraph and para-line routes: the Para being
 * built, whether a ParaLine has been seen, and how deep parsing is inside unsupported collections.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara
{
    internal class ParaCreationContext
    {
        public Para ParagraphInProgress { get; private set; }
        public bool ReplaceableContentFound { get; set; }
        public int UnsupportedContentNestingLevel { get; set; }

        public void PrepareParagraph()
        {
            // Reset runs first, so a new paragraph never inherits flags from the previous one.
            Reset();
            ParagraphInProgress = new Para();
        }

        public void Reset()
        {
            ParagraphInProgress = null;
            ReplaceableContentFound = false;
            UnsupportedContentNestingLevel = 0;
        }
    }
}
