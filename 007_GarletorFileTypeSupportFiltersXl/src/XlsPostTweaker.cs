/*
 * After processing, rewrites the output file in place in the Excel 97-2003 format, which MapBack
 * picks from the output path's extension, and then runs the base post-tweak.
 */
using System.IO;
using Aspose.Cells;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xls
{
    internal class XlsPostTweaker : AbstractFilePostTweaker
    {
        private readonly ExtensionToAsposeFormatMapper _extensionToAsposeFormatMapper;

        public XlsPostTweaker()
	    {
            _extensionToAsposeFormatMapper = new ExtensionToAsposeFormatMapper();
	        // Runs in the constructor, so the license is loaded before Tweak creates any Workbook.
	        AsposeLicenser.LoadLicense();
	    }

        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            string outputFilePath = outputFileProperties.OutputFilePath;
            var outputExtension = Path.GetExtension(outputFilePath);
            var saveFormat = _extensionToAsposeFormatMapper.MapBack(outputExtension);

            // The workbook is opened from and saved to the same path, and base.Tweak runs only if
            // the save succeeds, because an exception skips it.
            using (Workbook workbook = new Workbook(outputFilePath))
                workbook.Save(outputFilePath, saveFormat);

            base.Tweak(outputFileProperties);
        }
    }
}
