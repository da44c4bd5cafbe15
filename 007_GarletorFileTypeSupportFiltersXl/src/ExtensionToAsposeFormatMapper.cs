/*
 * Chooses Aspose.Cells save formats for legacy Excel files. Map picks the newer workbook format a
 * file is converted into before processing, and MapBack picks the format that the output is
 * written back in afterwards.
 */
using Aspose.Cells;

namespace Garletor.FileTypeSupport.Filters.Xls
{
    internal class ExtensionToAsposeFormatMapper
    {
        private const string XlsExtension = ".xls";       /* Excel 97 ~ Excel 2003 */
        private const string XltExtension = ".xlt";       /* Excel 97 ~ Excel 2003 */
        private const string XlmExtension = ".xlm";       /* Microsoft Excel XLM Macro Files */

        /// <summary>
        /// Matches the extension exactly, dot included and case-sensitive, so ".XLS" or "xls" falls
        /// to the default Xlsx.
        /// </summary>
        public SaveFormat Map(string extension)
        {
            switch (extension)
            {
                case XlsExtension: return SaveFormat.Xlsx;
                case XltExtension: return SaveFormat.Xltx;
                case XlmExtension: return SaveFormat.Xlsm;
                default: return SaveFormat.Xlsx;
            }
        }

        /// <summary>
        /// Every branch, the default included, returns Excel97To2003, so the extension never
        /// changes the result; for example, ".xlt" is written back in that format.
        /// </summary>
        public SaveFormat MapBack(string extension)
        {
            switch (extension)
            {
                case XlsExtension: return SaveFormat.Excel97To2003;
                case XltExtension: return SaveFormat.Excel97To2003;
                case XlmExtension: return SaveFormat.Excel97To2003;
                default: return SaveFormat.Excel97To2003;
            }
        }
    }
}
