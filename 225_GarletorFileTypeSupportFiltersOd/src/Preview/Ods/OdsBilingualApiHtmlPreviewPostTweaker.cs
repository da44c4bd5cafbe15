/*
 * Rewrites the generated ODS bilingual preview HTML in place after output is written. Tweak passes
 * the output file path to an OdsPreviewTransformationComponent as both source and destination, and
 * the constructor clears the inherited RequireValidEncoding flag.
 */
using Garletor.FileTypeSupport.Filters.Odf.Preview.Odt;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Ods
{
    internal class OdsBilingualApiHtmlPreviewPostTweaker : AbstractFilePostTweaker
    {
        public OdsBilingualApiHtmlPreviewPostTweaker()
        {
            RequireValidEncoding = false;
        }

        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            var pipeline = new OdsPreviewTransformationComponent();
            pipeline.Transform(outputFileProperties.OutputFilePath, outputFileProperties.OutputFilePath);
        }
    }
}
