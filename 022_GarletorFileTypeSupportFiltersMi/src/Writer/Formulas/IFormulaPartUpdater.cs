/*
 * Follows the Try pattern: a bool result plus the updated formula as an out value.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas
{
    internal interface IFormulaPartUpdater
    {
        bool TryUpdate(string formula, out string updatedFormula);
    }
}
