/*
 * Runs the Photoshop preview transform over a finished output file in place, so the transformed
 * content replaces the original at the same path.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Preview
{
    class PhotoshopPreviewHtmlPostTweaker : AbstractFilePostTweaker
    {
        public PhotoshopPreviewHtmlPostTweaker()
        {

            // Encoding validation is switched off for this tweaker.
            RequireValidEncoding = false;
        }

        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            var previewRunner = new PhotoshopFileTypePreviewComponent();
            // The same path is passed as source and destination, so the file is overwritten.
            previewRunner.Transform(outputFileProperties.OutputFilePath, outputFileProperties.OutputFilePath);
        }
    }
}
