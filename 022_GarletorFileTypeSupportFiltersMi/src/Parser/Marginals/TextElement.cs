/*
 * Wraps a piece of raw header or footer text and dispatches itself to either visitor.
 * MarginalElementsVisitor adds it to the current run and marks the last visited element as
 * non-formatting.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
    internal class TextElement : IMarginalElement
    {
        private readonly string _rawContent;

        public TextElement(string rawContent)
        {
            _rawContent = rawContent;
        }

        public void AcceptVisitor(MarginalElementsVisitor visitor)
        {
            visitor.VisitTextElement(this);
        }

        public void AcceptVisitor(IntermediateContentVisitor visitor)
        {
            visitor.VisitTextElement(this);
        }

        public string GetRawContent() => _rawContent;
    }
}
