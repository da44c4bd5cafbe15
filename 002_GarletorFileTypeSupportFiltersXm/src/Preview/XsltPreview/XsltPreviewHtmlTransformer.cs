/*
 * Turns an annotated document into a preview page with an XSLT style sheet, either a standalone
 * file or one inside a zip package. Each transform works in a fresh folder under the temp path,
 * which is always deleted at the end. When only the page results, it is written to the output path
 * after its segment marks are fixed up. When the folder holds more files, the page is fixed up in
 * place, a manifest is written, style sheet files are removed and the folder is zipped to the
 * output path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Garletor.FileTypeSupport.Filters.Xml.Preview.Common;
using Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.XsltPreview.Settings;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.XsltPreview
{
	/// <summary>
	/// Runs the annotated document through the preview's style sheet (a file, or one in a package
	/// of the files it needs) and makes the segment marks of the page the preview's segments. When
	/// the style sheet leaves more files than the page, the folder is zipped with a manifest.
	/// </summary>
	internal class XsltPreviewHtmlTransformer
	{
		public void Transform(string inputPath, string outputPath, SingleXsltBasedPreviewSettings settings)
		{
			// Both a missing path and a path to a file that does not exist stop the preview before
			// anything is created.
			if (string.IsNullOrEmpty(settings.XsltFilePath) || !File.Exists(settings.XsltFilePath))
			{
				throw new FileTypeSupportException("Cannot create preview. No preview xslt provided.");
			}

			// GUID names keep concurrent previews apart. Here the style sheet lies outside the
			// folder, so the folder starts empty.
			var tempDirectory = Path.Combine(Path.GetTempPath(), "xml2_preview_" + Guid.NewGuid());
			var outputFileInTemp = Path.Combine(tempDirectory, "preview_" + Guid.NewGuid() + ".html");
			Directory.CreateDirectory(tempDirectory);
			ExecuteTransformationAndCleanup(inputPath, tempDirectory, settings.XsltFilePath, outputFileInTemp, outputPath);
		}

		public void Transform(string inputPath, string outputPath, XsltPackageBasedPreviewSettings settings)
		{
			if (string.IsNullOrEmpty(settings.FilePath) || !File.Exists(settings.FilePath))
			{
				throw new FileTypeSupportException("Cannot create preview. No preview package provided.");
			}
			if (string.IsNullOrEmpty(settings.OutputRelativePath))
			{
				throw new FileTypeSupportException("Cannot create preview. Output path not provided.");
			}

			var tempDirectory = Path.Combine(Path.GetTempPath(), "xml2_preview_" + Guid.NewGuid());
			// Splitting on both separators lets "out/html" and "out\html" give the same folder.
			// The GUID page name cannot clash with the package's own files.
			var outputFileInTemp = Path.Combine(tempDirectory, Path.Combine(settings.OutputRelativePath.Split('/', '\\')), "preview_" + Guid.NewGuid() + ".html");
			Directory.CreateDirectory(tempDirectory);
			// The whole package is extracted, keeping empty folders, so that relative references
			// in the style sheet resolve.
			new FastZip { CreateEmptyDirectories = true }.ExtractZip(settings.FilePath, tempDirectory, null);

			var transformFile = Path.Combine(tempDirectory, Path.Combine((settings.XsltRelativePath ?? string.Empty).Split('/', '\\')));
			if (string.IsNullOrEmpty(settings.XsltRelativePath) || !File.Exists(transformFile))
			{
				// The folder is removed here because the cleanup in
				// ExecuteTransformationAndCleanup has not been reached yet.
				Directory.Delete(tempDirectory, true);
				throw new FileTypeSupportException("Cannot create preview. Xslt not found.");
			}
			// The output folder need not exist in the package.
			Directory.CreateDirectory(Path.GetDirectoryName(outputFileInTemp));
			ExecuteTransformationAndCleanup(inputPath, tempDirectory, transformFile, outputFileInTemp, outputPath);
		}

		private static void ExecuteTransformationAndCleanup(string inputPath, string tempDirectory, string transformFile, string outputFileInTemp, string outputPath)
		{
			try
			{
				var content = CommonPreviewTransformationParts.GetContentWithAnnotationUnescaped(inputPath);
				// The DOCTYPE in the content is skipped during the transform.
				PreviewXsltTransformation.Transform(tempDirectory, content, transformFile, outputFileInTemp, null, DtdProcessing.Ignore);

				// For example, a package holding transform.xsl and style.css leaves those two
				// files plus the page. That is 2 files apart from the style sheet, so the result
				// is zipped. A standalone style sheet leaves just the page, a count of 1.
				var filesCreated = DirectoryHelpers.GetAllFilesRecursively(tempDirectory);
				// The page is always there, and the style sheet too when a package brought it;
				// anything more goes with the page.
				if (filesCreated.Count(f => !string.Equals(Path.GetFullPath(f), Path.GetFullPath(transformFile), StringComparison.OrdinalIgnoreCase)) > 1)
				{
					// The page is fixed up in place, because it must go into the zip with its
					// neighbours.
					CommonPreviewTransformationParts.ModifyPreviewHtml(outputFileInTemp, outputFileInTemp);
					CommonPreviewTransformationParts.WritePreviewZipManifestFile(tempDirectory, outputFileInTemp);
					// This removes every .xsl or .xslt file found, with the extension matched
					// case-sensitively, so only the package's other files and the page are zipped.
					RemoveXsltFiles(filesCreated);
					DirectoryHelpers.Zip(tempDirectory, outputPath);
				}
				else
				{
					// With only the page, the fixed-up HTML is written straight to the output
					// path.
					CommonPreviewTransformationParts.ModifyPreviewHtml(outputFileInTemp, outputPath);
				}
			}
			finally
			{
				// This runs even when the transform throws, so no temp folder is left behind.
				Directory.Delete(tempDirectory, true);
			}
		}

		private static void RemoveXsltFiles(List<string> files)
		{
			foreach (var file in files)
			{
				var extension = Path.GetExtension(file);
				if (extension == ".xsl" || extension == ".xslt")
				{
					File.Delete(file);
				}
			}
		}
	}
}
