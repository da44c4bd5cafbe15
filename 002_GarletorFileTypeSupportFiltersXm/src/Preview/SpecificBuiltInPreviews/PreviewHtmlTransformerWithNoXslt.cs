/*
 * Builds a preview without XSLT. The input, with its annotations unescaped, is written as a
 * GUID-named HTML file in a temp directory, optionally next to the extracted contents of a
 * dependency zip. If the directory holds more than that one file, the HTML is post-processed, a
 * manifest is written and the whole directory is zipped to the output path. Otherwise only the
 * post-processed HTML is written there.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Garletor.FileTypeSupport.Filters.Xml.Preview.Common;
using Garletor.FileTypeSupport.Filters.Xml.Preview.XsltPreview;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.SpecificBuiltInPreviews
{
	// ReSharper disable once InconsistentNaming
	internal class PreviewHtmlTransformerWithNoXslt
	{
		public void Transform(string inputPath, string outputPath,
			DependencyFilesOnlyPreviewSettings settings)
		{
			var tempDirectory = Path.Combine(Path.GetTempPath(), "xml2_preview_" + Guid.NewGuid());
			Directory.CreateDirectory(tempDirectory);
			// The relative path is split on both slash kinds and recombined, so "a/b\c" becomes
			// nested folders a, b and c. An empty or null path gives the temp root itself.
			var outputDirectoryInTemp = Path.Combine(tempDirectory, Path.Combine((settings.OutputRelativePath ?? "").Split('/', '\\')));
			var outputFileInTemp = Path.Combine(outputDirectoryInTemp, $"preview_{Guid.NewGuid()}.html");
			if (!string.IsNullOrEmpty(settings.FilePath))
			{
				new FastZip{CreateEmptyDirectories = true}.ExtractZip(settings.FilePath, tempDirectory, null);
			}
			// This runs after extraction, so the output folder exists whether or not the archive
			// contained it.
			Directory.CreateDirectory(outputDirectoryInTemp);

			TweakAndCleanup(inputPath, tempDirectory, outputFileInTemp, outputPath);
		}

		private static void TweakAndCleanup(string inputPath, string tempDirectory, string outputFileInTemp, string outputPath)
		{
			try
			{
				var transformedHtml = CommonPreviewTransformationParts.GetContentWithAnnotationUnescaped(inputPath);
				File.WriteAllText(outputFileInTemp, transformedHtml, Encoding.UTF8);
				if (DirectoryHelpers.GetAllFilesRecursively(tempDirectory).Count > 1)
				{
					CommonPreviewTransformationParts.ModifyPreviewHtml(outputFileInTemp, outputFileInTemp);
					CommonPreviewTransformationParts.WritePreviewZipManifestFile(tempDirectory, outputFileInTemp);
					DirectoryHelpers.Zip(tempDirectory, outputPath);
				}
				else
				{ // Nothing besides the 'output file'
					CommonPreviewTransformationParts.ModifyPreviewHtml(outputFileInTemp, outputPath);
				}
			}
			finally
			{
				Directory.Delete(tempDirectory, true);
			}
		}
	}
}
