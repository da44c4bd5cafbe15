/*
 * Holds the shared state for the text line being parsed. The state is the line object itself, a
 * flag set once a String, Char or Font is seen, and the depth of unsupported collections being
 * skipped.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextLines
{
    internal class TextLineParsingContext
    {
        public MifObjectModel.TextLine CurrentTextLine { get; set; }
        public bool ReplaceableContentFound { get; set; }
        public int UnsupportedContentNestingLevel { get; set; }

        /// <summary>
        /// Called on the TextLine end tag so that no state leaks into the next line.
        /// </summary>
        public void Reset()
        {
            CurrentTextLine = null;
            ReplaceableContentFound = false;
            UnsupportedContentNestingLevel = 0;
        }
    }
}
