/*
 * Holds the last paragraph format and text-line font seen during parsing; new text-line fonts are
 * cloned from that font, or are a new Font when none has been seen yet.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing
{
    internal class MifObjectModelParsingContext
    {
        public Pgf LastSeenPgf { get; set; }

        public Font LastSeenTextLineFont { get; set; }

        public Font CreateFontFromLastSeenForTextLine()
        {
            return LastSeenTextLineFont?.Clone() ?? new Font();
        }
    }
}
