/*
 * A footnote with an id, a font and its paragraphs. The constructor starts Paras empty, so
 * paragraphs can be added without creating the list first.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class FNote : IMessage
    {
        public FNote()
        {
            Paras = new List<Para>();
        }

        public string Id { get; set; }
        public Font.Font Font { get; set; }

        public List<Para> Paras { get; set; }
    }
}
