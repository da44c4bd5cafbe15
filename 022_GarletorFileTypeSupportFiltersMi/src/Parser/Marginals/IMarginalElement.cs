/*
 * A marginal element accepts either of two visitor kinds through overloads and can return its raw
 * content as a string.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
    internal interface IMarginalElement
    {
        void AcceptVisitor(MarginalElementsVisitor visitor);

        void AcceptVisitor(IntermediateContentVisitor visitor);

        string GetRawContent();
    }
}
