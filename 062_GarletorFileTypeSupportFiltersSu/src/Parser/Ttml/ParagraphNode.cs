/*
 * Holds one TTML paragraph as SubtitleTtmlReader reads it: its xml:id, the markup built from its
 * text, spans and placeholders, the attribute model in effect for it, and whether xml:space is
 * preserve.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Ttml
{
    public class ParagraphNode
    {
        public ParagraphNode()
        {
            ParagraphContent = new List<IAbstractMarkupData>();
        }
        
        public string NodeId { get; set; }
        public List<IAbstractMarkupData> ParagraphContent { get; set; }
        public AttributesModel AttributesOfNode { get; set; }

        public bool XmlSpacePreserveExistsInParagraphElement { get; set; }
    }
}
