/*
 * Holds the element name used for formulas.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Formulas
{
    internal static class FormulaConstants
    {
        public const string FormulaTag = "f";
    }
}
