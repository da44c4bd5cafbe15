/*
 * A text flow with its direction, its paragraphs, its footnotes and a flag marking it as
 * PostScript; both lists start empty.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class TextFlow
    {
        public TextFlow()
        {
            Paragraphs = new List<Para>();
            Footnotes = new List<FNote>();
        }

        public string FlowDirection { get; set; }
        public List<FNote> Footnotes { get; set; }

        public List<Para> Paragraphs { get; }

        public bool IsPostScript { get; set; }
    }
}
