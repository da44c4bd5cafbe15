using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements
{
    internal class ElementParserContext
    {
        /// <summary>
        /// Holds the element currently being filled, which the ETag and attribute routes write to.
        /// </summary>
        public Element ElementInProgress { get; set; }
    }
}
