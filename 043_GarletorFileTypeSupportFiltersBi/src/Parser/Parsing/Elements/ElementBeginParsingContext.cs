/*
 * Holds the ElementBegin being parsed, which is shared by several routes and is null outside one.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements
{
    internal class ElementBeginParsingContext
    {
        public ElementBegin CurrentElementBegin { get; set; }
    }
}
