/*
 * A positioned text line recording its start and end locations, its direction, its content items
 * and a paragraph format kept as LastSeenPgf. Because it is a graphic object, its top and left
 * offsets let CompareTo order it among the other graphic objects.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class TextLine : IGraphicObject, IMessage
    {
        public EntityLocation StartLocation { get; set; }
        public EntityLocation EndLocation { get; set; }
        public string TlDirection { get; set; }
        public List<ITextLineContent> Contents { get; }
        public Pgf LastSeenPgf { get; set; }
        public double TopOffset { get; set; }
        public double LeftOffset { get; set; }

        public TextLine()
        {
            Contents = new List<ITextLineContent>();
        }
    }
}
