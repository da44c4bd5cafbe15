/*
 * Post-processing step attached to the HTML preview generator. After the native output file is
 * written, it converts that file in place by passing the same path as both source and target to a
 * new BilingualExcelFileTypePreviewComponent.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Preview.Html
{
    public class BilingualExcelApiHtmlPreviewPostTweaker : AbstractFilePostTweaker
    {
        public BilingualExcelApiHtmlPreviewPostTweaker()
        {
            // Tells the base class not to require a valid encoding for the file.
            RequireValidEncoding = false;
        }

        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            Transform(outputFileProperties.OutputFilePath, outputFileProperties.OutputFilePath);
        }

        private static void Transform(string sourceFilePath, string targetFilePath)
        {
            var filePreviewComponent = new BilingualExcelFileTypePreviewComponent();
            filePreviewComponent.Transform(sourceFilePath, targetFilePath);
        }
    }
}
