/*
 * Rewrites the generated ODP preview output file in place with the ODP preview transformation.
 * Encoding validation is turned off for this step.
 */
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Odp
{
	internal class OdpBilingualApiHtmlPreviewPostTweaker : AbstractFilePostTweaker
	{
		public OdpBilingualApiHtmlPreviewPostTweaker() : base()
		{
			RequireValidEncoding = false;
		}

		protected override void Tweak(INativeOutputFileProperties outputFileProperties)
		{
			var transformer = new OdpPreviewTransformationComponent();
			// The same path serves as input and output, so the transformed result replaces the
			// original file.
			transformer.Transform(outputFileProperties.OutputFilePath, outputFileProperties.OutputFilePath);
		}
	}
}
