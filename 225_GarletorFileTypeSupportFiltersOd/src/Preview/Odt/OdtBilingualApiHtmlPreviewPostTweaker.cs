/*
 * Rewrites the generated ODT bilingual preview HTML in place. Tweak passes the output file path to
 * an OdtPreviewTransformationComponent as both input and output, and the constructor clears the
 * inherited RequireValidEncoding flag.
 */
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Odt
{
    internal class OdtBilingualApiHtmlPreviewPostTweaker : AbstractFilePostTweaker
    {
        public OdtBilingualApiHtmlPreviewPostTweaker()
        {
            RequireValidEncoding = false;
        }

        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            var pipeline = new OdtPreviewTransformationComponent();
            pipeline.Transform(outputFileProperties.OutputFilePath, outputFileProperties.OutputFilePath);
        }
    }
}
