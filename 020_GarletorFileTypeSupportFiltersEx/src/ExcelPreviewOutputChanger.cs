/*
 * Proposes the output file name for generation: the source file's name with its last extension
 * replaced by .xlsx. SetOutputProperties does nothing.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Excel
{
    class ExcelPreviewOutputChanger : AbstractNativeGenerationContentProcessor, INativeOutputSettingsAware
    {
        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
            // For example, C:\in\book.xls gives book.xls here and book.xlsx on the next line.
            string fileName = fileProperties.OriginalFilePath.Substring(fileProperties.OriginalFilePath.LastIndexOf("\\") + 1);
            fileName = fileName.Substring(0, fileName.LastIndexOf(".")) + ".xlsx";
            proposedFileInfo.Filename = fileName;
        }

        public void SetOutputProperties(INativeOutputFileProperties properties){}        
    }
}
