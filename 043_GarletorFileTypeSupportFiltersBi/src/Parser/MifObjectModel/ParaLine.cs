/*
 * One line of a paragraph. It holds a text rectangle id, its content items and two flags for an
 * inline component starting and an inline component ending on the line.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class ParaLine : IParaContent
    {
        public string TextRectId { get; set; }
        public List<IParaLineContent> Contents { get; set; }
        public bool HasInlineComponent { get; set; }
        public bool HasInlineComponentEnd { get; set; }

        public ParaLine()
        {
            Contents = new List<IParaLineContent>();
        }
    }
}
