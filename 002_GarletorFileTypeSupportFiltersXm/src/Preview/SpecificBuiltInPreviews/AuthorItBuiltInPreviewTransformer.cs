/*
 * Makes a preview by writing an embedded XSLT into a fresh temp directory and applying it to the
 * input after the input's annotations are unescaped. The result is then post-processed in place at
 * the output path. The temp directory is deleted in finally, even when a step throws.
 */
using System;
using System.IO;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Preview.Common;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.SpecificBuiltInPreviews
{
	// ReSharper disable once InconsistentNaming
	internal class AuthorItBuiltInPreviewTransformer
	{
		public void Transform(string inputPath, string outputPath)
		{
			// A new GUID per call gives each transform its own directory, so concurrent calls do
			// not collide.
			var tempDirectory = Path.Combine(Path.GetTempPath(), "xml2_preview_" + Guid.NewGuid());
			Directory.CreateDirectory(tempDirectory);
			var intermediaryFilePath = Path.Combine(tempDirectory, "authorit.xslt");
			try
			{
				File.WriteAllText(intermediaryFilePath, EmbeddedResourceProvider.ReadContent("Preview.SpecificBuiltInPreviews.AuthorIt.xslt"));

				var inputAnnotatedWithUnescapedContent = CommonPreviewTransformationParts.GetContentWithAnnotationUnescaped(inputPath);

				PreviewXsltTransformation.Transform(tempDirectory, inputAnnotatedWithUnescapedContent, intermediaryFilePath, outputPath, null, DtdProcessing.Ignore);

				CommonPreviewTransformationParts.ModifyPreviewHtml(outputPath, outputPath);
			}
			finally
			{
				Directory.Delete(tempDirectory, true);
			}
		}
	}
}
