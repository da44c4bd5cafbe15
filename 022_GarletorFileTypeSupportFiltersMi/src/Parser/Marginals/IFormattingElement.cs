/*
 * A marginal element that can state whether it replaces an earlier element of the same type.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
    internal interface IFormattingElement : IMarginalElement
    {
        bool ReplacesPreviousElementOfSameType { get; }
    }
}
