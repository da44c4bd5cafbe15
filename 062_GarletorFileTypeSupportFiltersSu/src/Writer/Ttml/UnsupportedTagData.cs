/*
 * A snapshot of one reader node inside a p. SubtitleTtmlWriter records it, and
 * TtmlParagraphVisitor replays it when a placeholder points at its source line and position.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.Ttml;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer.Ttml
{
    public class UnsupportedTagData
    {
        public UnsupportedTagLocation TagLocation { get; set; }
        public string TagLocalName { get; set; }
        public string TagNamespace { get; set; }
        public string TagValue { get; set; }
        public int TagDepth { get; set; }
        public bool IsEmptyElement { get; set; }
        public XmlNodeType TagType { get; set; }
        public List<AttributeModel> ListOfAttributes { get; set; }
    }
}
