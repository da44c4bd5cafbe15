/*
 * Lets a SheetVisitor be applied to any sheet element through a single method.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
    internal interface ISheetElement
    {
        void AcceptVisitor(SheetVisitor visitor);
    }
}
