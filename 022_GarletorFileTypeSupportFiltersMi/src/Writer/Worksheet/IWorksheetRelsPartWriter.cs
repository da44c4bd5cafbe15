/*
 * Writes a worksheet's relationships, given its relative path and path info.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
    internal interface IWorksheetRelsPartWriter
    {
        void WriteRelationships(string relativeWorksheetPath, WorksheetRelsPathInfo worksheetRelsPathInfo);
    }
}
