/*
 * Rewrites a DOCX preview output file in place, running a DOCX preview component's Transform with
 * the same path as both source and destination.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Filter.Word;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

using Garletor.FileTypeSupport.Filters.PreviewCommon;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
    class DocxPreviewHtmlPostTweaker : AbstractFilePostTweaker
    {
        public DocxPreviewHtmlPostTweaker()
        {
            // Set in the constructor, so RequireValidEncoding is false before any Tweak call runs.
            RequireValidEncoding = false;
        }

        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            DocxFileTypePreviewComponent testPreview = new DocxFileTypePreviewComponent();
            ((AbstractFileTypePreviewComponent)testPreview).Transform(outputFileProperties.OutputFilePath, outputFileProperties.OutputFilePath);
        }
    }
}
