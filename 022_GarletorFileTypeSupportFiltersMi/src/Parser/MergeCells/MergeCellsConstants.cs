/*
 * Names of the merged cell list, of each merged cell entry and of its ref range attribute.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.MergeCells
{
    internal static class MergeCellsConstants
    {
        public const string MergeCell = "mergeCell";
        public const string Ref = "ref";
        public const string MergeCells = "mergeCells";
    }
}
