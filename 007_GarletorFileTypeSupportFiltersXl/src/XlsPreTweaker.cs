/*
 * Before processing, opens the original Excel file and saves a converted copy at the input path,
 * in the format that Map picks from the original extension. It then gives the last dependency file
 * a fixed id.
 */
using System.IO;
using System.Linq;
using Aspose.Cells;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xls
{
    internal class XlsPreTweaker : AbstractFilePreTweaker
    {
        private readonly ExtensionToAsposeFormatMapper _extensionToAsposeFormatMapper;

        public XlsPreTweaker()
	    {
            _extensionToAsposeFormatMapper = new ExtensionToAsposeFormatMapper();
	        AsposeLicenser.LoadLicense();
	    }

        protected override void Tweak(IPersistentFileConversionProperties properties)
        {
            var originalExtension = Path.GetExtension(properties.OriginalFilePath);
            // Uses the original path's extension rather than the input path's; for example,
            // "book.xlt" maps to Xltx.
            var saveFormat = _extensionToAsposeFormatMapper.Map(originalExtension);

            using (Workbook workbook = new Workbook(properties.OriginalFilePath))
                workbook.Save(properties.InputFilePath, saveFormat);

            SetPreTweakedDependencyFileId(properties);
        }

        private static void SetPreTweakedDependencyFileId(IPersistentFileConversionProperties properties)
        {
	        // Only the last dependency file is tagged; when the list is empty, LastOrDefault
	        // returns null and no id is set.
	        var preTweakedDependencyFile = properties.DependencyFiles.LastOrDefault();
            if (preTweakedDependencyFile != null)
            {
                preTweakedDependencyFile.Id = "PreTweak.Xlsx.DependencyFileId";
            }
        }
    }
}
