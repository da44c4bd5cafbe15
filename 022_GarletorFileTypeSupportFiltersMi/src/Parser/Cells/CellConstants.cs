/*
 * Cell element and attribute names, cell type values and metadata keys used when reading cells.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells
{
    internal static class CellConstants
    {
        public const string Cell = "c";
        public const string CellValue = "v";
        public const string CellReference = "r";
        public const string StyleIndex = "s";
        public const string CellDataType = "t";
        
        /// <summary>
        /// Holds the same "n" as NumberDataType.
        /// </summary>
        public const string DefaultCellDataType = "n";
        public const string NumberDataType = "n";
        /// <summary>
        /// "s" is also the StyleIndex attribute name; this one is a value of the type attribute
        /// instead.
        /// </summary>
        public const string SharedStringDataType = "s";
        public const string InlineStringDataType = "inlineStr";

        public const string CellReferenceMetaKey = "CellReference";
        public const string CellDataTypeMetaKey = "CellDataType";
        public const string NonTranslatableSharedStringCellsFoundMetaKey = "NonTranslatableSharedStringCellsFound";
    }
}
