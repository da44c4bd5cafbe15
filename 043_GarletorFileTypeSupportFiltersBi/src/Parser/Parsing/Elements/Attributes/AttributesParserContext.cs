/*
 * Holds the attribute currently being parsed, shared with AttributeInnerEntitiesRoute, which
 * writes its name and values.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements.Attributes
{
    internal class AttributesParserContext
    {
        public Attribute AttributeInProgress { get; set; }
    }
}
