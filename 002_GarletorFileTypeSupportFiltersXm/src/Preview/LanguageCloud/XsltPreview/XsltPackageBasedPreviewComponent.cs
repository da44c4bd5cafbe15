/*
 * Provides two XSLT-driven preview components, one using a single stylesheet file and one using a
 * zipped package. They share one annotator and one HTML transformer. Each component reads its
 * settings from the bundle group "<fileTypeId>_PreviewTypes" in InitializeSettings and writes them
 * back in SaveSettingsToBundle. The transformer checks the settings, runs the stylesheet in a temp
 * folder (extracting the package there first), and post-processes the HTML. It writes a single
 * HTML file when the transform produced only that. Otherwise it zips the whole folder with a
 * manifest naming the main page. DirectoryHelpers supplies the recursive file listing and zipping.
 */
using ICSharpCode.SharpZipLib.Zip;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;
using Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.XsltPreview.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.Core.Settings.Implementation.Json;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.XsltPreview
{
    internal static class DirectoryHelpers
    {
		/// <summary>
		/// Depth-first: a folder's own files come before those of its subfolders, and every path is
		/// full as returned by Directory.GetFiles.
		/// </summary>
		public static List<string> GetAllFilesRecursively(string directoryPath)
        {
            List<string> files = new List<string>();
            foreach (string path in Directory.GetFiles(directoryPath))
            {
                files.Add(path);
            }
            foreach (string path in Directory.GetDirectories(directoryPath))
            {
                files.AddRange(GetAllFilesRecursively(path));
            }
            return files;
        }

        public static void Zip(string folderName, string outputPath)
        {
            using (FileStream fsOut = File.Create(outputPath))
            using (ZipOutputStream zipStream = new ZipOutputStream(fsOut))
            {
                zipStream.SetLevel(9); //0-9, 9 being the highest level of compression

                // Offset skips the folder prefix and its separator. For "C:\t\x" (length 6) the
                // offset is 7, so "C:\t\x\out\a.html" becomes the entry name "out\a.html", which
                // CleanName then normalises. Only a trailing backslash is recognised as already
                // present.
                int folderOffset = folderName.Length + (folderName.EndsWith("\\") ? 0 : 1);

                AddFolderToZip(folderName, zipStream, folderOffset);

                return;
            }
        }

        /// <summary>
        /// Writes only file entries, files before subfolders, using the same offset at every depth,
        /// so empty folders are not stored.
        /// </summary>
        private static void AddFolderToZip(string path, ZipOutputStream zipStream, int folderOffset)
        {
            foreach (string filePath in Directory.GetFiles(path))
            {
                var fi = new FileInfo(filePath);

                var newEntry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset)))
                {
                    DateTime = fi.LastWriteTime,
                    // Note the zip format stores 2 second granularity

                    // Although strictly not needed for folder entries you should always specify the size if known.
                    Size = fi.Length,
                };

                // Each entry must be opened, filled and closed in this order before the next one
                // starts.
                zipStream.PutNextEntry(newEntry);

                // A 4096-byte copy buffer is allocated for each file.
                byte[] buffer = new byte[4096];
                using (FileStream streamReader = File.OpenRead(filePath))
                {
                    ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(streamReader, zipStream, buffer);
                }
                zipStream.CloseEntry();
            }
            foreach (string folderPath in Directory.GetDirectories(path))
            {
                AddFolderToZip(folderPath, zipStream, folderOffset);
            }
        }
    }

    internal class XsltPackageBasedFileTypePreviewComponent : AbstractFileTypePreviewComponent
	{
		internal const string Id = nameof(XsltPackageBasedFileTypePreviewComponent);
		public override string FileTypePreviewComponentId => Id;

		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

		private readonly XsltPackageBasedPreviewSettings _previewSettings;
		/// <summary>
		/// Set by InitializeSettings and used by SaveSettingsToBundle to find the same group.
		/// </summary>
		private string _fileTypeId;

		public XsltPackageBasedFileTypePreviewComponent()
		{
			_previewSettings = new XsltPackageBasedPreviewSettings();
		}

		public override void InitializeSettings(JsonSettingsBundle bundle, string fileTypeId, string previewTypeId)
		{
			_fileTypeId = fileTypeId;
			var previewTypes = bundle.GetSettingsGroup($@"{fileTypeId}_PreviewTypes");
			// `is object` is a null test. When the id is null or the setting is absent, nothing is
			// read and the current values stay, which are the defaults on a new instance.
			if (previewTypeId is object && previewTypes.ContainsSetting(previewTypeId))
			{
				var settingValue = previewTypes.GetSetting<JObject>(previewTypeId).Value;
				_previewSettings.ReadFrom(settingValue);
			}
		}

		/// <summary>
		/// Saving uses the "_PreviewTypes" group read in InitializeSettings.
		/// </summary>
		public override void SaveSettingsToBundle(JsonSettingsBundle bundle, string previewTypeId)
		{
			if (previewTypeId is null)
				return;

			// Without a prior InitializeSettings the group is named after the preview type id
			// itself. For example, file type "ft" and id "p1" give group "ft_PreviewTypes", but
			// with no file type the group is "p1".
			var setting = bundle.GetSettingsGroup(_fileTypeId != null ? $@"{_fileTypeId}_PreviewTypes" : previewTypeId).GetSetting<JObject>(previewTypeId);
			// An empty object is created when the setting has none, so SaveTo always gets a
			// target.
			if (setting.Value is null)
				setting.Value = new JObject();
			_previewSettings.SaveTo(setting.Value);
		}

		public override void Annotate(Document bcm)
		{
			new XsltPreviewBcmAnnotator().Annotate(bcm);
		}

		public override void Transform(string inputFilePath, string outputFilePath)
		{
			// The settings type picks the package overload of Transform.
			new XsltPreviewHtmlTransformer().Transform(inputFilePath, outputFilePath, _previewSettings);
		}
	}

	/// <summary>
	/// Adds only the segment start and end markers, with none of the extra markers the node-tree
	/// annotator places after tags and placeholders.
	/// </summary>
	internal class XsltPreviewBcmAnnotator : AbstractBcmSegmentAnnotator
	{
		private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

		protected override void AnnotateSegment(Segment segment, string segmentId)
		{
			Filters.Xml.Preview.LanguageCloud.Common.AnnotationHelpers.AddSegmentStartAnnotation(
                segment, segmentId, _annotationTranscoder);
			Filters.Xml.Preview.LanguageCloud.Common.AnnotationHelpers.AddSegmentEndAnnotation(
                segment, segmentId, _annotationTranscoder);
		}
	}

	internal class XsltPreviewHtmlTransformer
	{
		private const string ResourcesPrefix = @"Preview.LanguageCloud.XsltPreview.";

		/// <summary>
		/// The stylesheet is used where it lies. Only the output goes into the temp folder, and a
		/// missing path or file gives the same error.
		/// </summary>
		public void Transform(string inputPath, string outputPath, Settings.SingleXsltBasedPreviewSettings settings)
		{
			if (string.IsNullOrEmpty(settings.XsltFilePath))
			{
				throw new FileTypeSupportException("Cannot create preview. No preview xslt provided.");
			}
			if (!File.Exists(settings.XsltFilePath))
			{
				throw new FileTypeSupportException("Cannot create preview. No preview xslt provided.");
			}

			string tempDirectory = Path.Combine(Path.GetTempPath(), "xml2_preview_" + Guid.NewGuid().ToString());
			string outputFileInTemp = Path.Combine(tempDirectory, "preview_" + Guid.NewGuid().ToString() + ".html");

			Directory.CreateDirectory(tempDirectory);

			ExecuteTransformationAndCleanup(inputPath, tempDirectory, settings.XsltFilePath, outputFileInTemp, outputPath);
		}

		/// <summary>
		/// The package must exist and an output path must be set. The stylesheet path is only
		/// checked after extraction, since it names a file inside the package.
		/// </summary>
		public void Transform(string inputPath, string outputPath, Settings.XsltPackageBasedPreviewSettings settings)
		{
			if (string.IsNullOrEmpty(settings.FilePath))
			{
				throw new FileTypeSupportException("Cannot create preview. No preview package provided.");
			}
			if (!File.Exists(settings.FilePath))
			{
				throw new FileTypeSupportException("Cannot create preview. No preview package provided.");
			}
			if (string.IsNullOrEmpty(settings.OutputRelativePath))
			{
				throw new FileTypeSupportException("Cannot create preview. Output path not provided.");
			}

			string tempDirectory = Path.Combine(Path.GetTempPath(), "xml2_preview_" + Guid.NewGuid().ToString());
			// Splitting on both slash kinds and recombining gives platform separators.
			// OutputRelativePath "out/html" yields <temp>\out\html\preview_<guid>.html.
			string outputFileInTemp = Path.Combine(tempDirectory, Path.Combine(settings.OutputRelativePath.Split('/', '\\')), "preview_" + Guid.NewGuid().ToString() + ".html");
			string transformFile = Path.Combine(tempDirectory, Path.Combine(settings.XsltRelativePath.Split('/', '\\')));

			Directory.CreateDirectory(tempDirectory);

			// The whole package is extracted into the temp folder, with no file filter.
			var fastZip = new FastZip();
			fastZip.ExtractZip(settings.FilePath, tempDirectory, null);

			if (string.IsNullOrEmpty(settings.XsltRelativePath) || !File.Exists(transformFile))
			{
				throw new FileTypeSupportException("Cannot create preview. Xslt not found.");
			}

			// The output subfolder need not exist in the package, so it is created before the
			// transform writes there.
			Directory.CreateDirectory(Path.GetDirectoryName(outputFileInTemp));
			ExecuteTransformationAndCleanup(inputPath, tempDirectory, transformFile, outputFileInTemp, outputPath);
		}

		/// <summary>
		/// Shared by both overloads, so both run the same entity replacement, transform, output
		/// choice and cleanup.
		/// </summary>
		private void ExecuteTransformationAndCleanup(string inputPath, string tempDirectory, string transformFile, string outputFileInTemp, string outputPath)
		{
			try
			{
				string content = File.ReadAllText(inputPath)
					.Replace("&#8203;", "\u200B")
					.Replace("&#8204;", "\u200C").Replace("&zwnj;", "\u200C")
					.Replace("&#8205;", "\u200D").Replace("&zwj;", "\u200D");
				Filters.Xml.Preview.LanguageCloud.Common.PreviewXsltTransformation.Transform(tempDirectory, content, transformFile, outputFileInTemp, null, DtdProcessing.Ignore);

				// Lists every file left in the temp folder, which at least includes the generated
				// HTML and, for packages, the stylesheet.
				var filesCreated = DirectoryHelpers.GetAllFilesRecursively(tempDirectory);
				// More than one file besides the stylesheet means the transform left extra output,
				// so the whole folder is zipped; otherwise only the single HTML is written.
				if (filesCreated.Count(f => !string.Equals(Path.GetFullPath(f), Path.GetFullPath(transformFile), StringComparison.OrdinalIgnoreCase)) > 1)
				{
					// The HTML is rewritten in place, so the processed page is what ends up in the
					// zip.
					ModifyPreviewHtml(outputFileInTemp, outputFileInTemp);
					// Written before zipping so the manifest is included. It is not in
					// filesCreated, so the stylesheet cleanup never touches it.
					WritePreviewZipManifestFile(tempDirectory, outputFileInTemp);
					// Deletes stylesheets from disk and from the list so they are not shipped. The
					// extension match is exact, so ".XSL" is kept.
					RemoveXsltFiles(filesCreated);
					// The result at outputPath is a zip archive even though the same path receives
					// plain HTML in the other branch.
					DirectoryHelpers.Zip(tempDirectory, outputPath);
				}
				else
				{
					// For a single stylesheet, which lies outside the temp folder, the HTML alone
					// counts as one file and lands here.
					ModifyPreviewHtml(outputFileInTemp, outputPath);
				}
			}
			finally
			{
				Directory.Delete(tempDirectory, true);
			}
		}

		/// <summary>
		/// Input and output may be the same path, since the document is loaded before it is saved.
		/// SplitOverlapping is the pairing mode this preview uses.
		/// </summary>
		private void ModifyPreviewHtml(string inputPath, string outputPath)
		{
			HtmlDocument document = new HtmlDocument();
			document.Load(inputPath);

			Filters.Xml.Preview.LanguageCloud.Common.HtmlHeadTweaker.Tweak(document, ResourcesPrefix + "script.js",
				ResourcesPrefix + "styles.css");

			var bodyNode = document.DocumentNode.SelectSingleNode(@"//body");
			new AnnotationToDummyNodeConverter(new AnnotationTranscoder()).Convert(bodyNode, document);
			SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(bodyNode, SegmentMarkerPairingLogic.InsersectHandlingMode.SplitOverlapping,
				CreateSig);

			document.Save(outputPath);
		}

		private static HtmlNode CreateSig(HtmlDocument owner, string segmentId)
		{
			var node = owner.CreateElement("sig");
			node.SetAttributeValue("data-segment-id", segmentId);
			return node;
		}

		/// <summary>
		/// Stores the main page relative to the folder. For folder "C:\t\x" and page
		/// "C:\t\x\out\p.html", the cut gives "\out\p.html" and trimming gives "out\p.html",
		/// keeping native separators.
		/// </summary>
		private static void WritePreviewZipManifestFile(string folder, string mainPreviewFile)
		{
			var result = Newtonsoft.Json.JsonConvert.SerializeObject(new { previewFile = mainPreviewFile.Substring(folder.Length).Trim(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)});
			File.WriteAllText(Path.Combine(folder, "garletor_preview_manifest.json"), result);
		}

		private static void RemoveXsltFiles(List<string> files)
		{
			// The index moves on only when nothing is removed, because RemoveAt shifts the next
			// file into slot i.
			for (int i = 0; i < files.Count;)
			{
				var extension = Path.GetExtension(files[i]);
				if (extension == ".xsl" || extension == ".xslt")
				{
					File.Delete(files[i]);
					files.RemoveAt(i);
				}
				else i++;
			}
		}
	}

	/// <summary>
	/// Same flow as the package component, but the settings hold just one stylesheet path and
	/// Transform takes the single-stylesheet overload.
	/// </summary>
	internal class SingleXsltBasedFileTypePreviewComponent : AbstractFileTypePreviewComponent
	{
		internal const string Id = nameof(SingleXsltBasedFileTypePreviewComponent);
		public override string FileTypePreviewComponentId => Id;

		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

		private readonly Settings.SingleXsltBasedPreviewSettings _previewSettings;
		private string _fileTypeId;

		public SingleXsltBasedFileTypePreviewComponent()
		{
			_previewSettings = new Settings.SingleXsltBasedPreviewSettings();
		}

		public override void InitializeSettings(JsonSettingsBundle bundle, string fileTypeId, string previewTypeId)
		{
			_fileTypeId = fileTypeId;
			var previewTypes = bundle.GetSettingsGroup($@"{fileTypeId}_PreviewTypes");
			if (previewTypeId is object && previewTypes.ContainsSetting(previewTypeId))
			{
				var settingValue = previewTypes.GetSetting<JObject>(previewTypeId).Value;
				_previewSettings.ReadFrom(settingValue);
			}
		}

		public override void SaveSettingsToBundle(JsonSettingsBundle bundle, string previewTypeId)
		{
			if (previewTypeId is null) return;
			// Same group choice as the package component, falling back to the preview type id when
			// no file type was stored.
			var setting = bundle.GetSettingsGroup(_fileTypeId != null ? $@"{_fileTypeId}_PreviewTypes" : previewTypeId).GetSetting<JObject>(previewTypeId);
			if (setting.Value is null)
				setting.Value = new JObject();
			_previewSettings.SaveTo(setting.Value);
		}

		public override void Annotate(Document bcm)
		{
			new XsltPreviewBcmAnnotator().Annotate(bcm);
		}

		public override void Transform(string inputFilePath, string outputFilePath)
		{
			new XsltPreviewHtmlTransformer().Transform(inputFilePath, outputFilePath, _previewSettings);
		}
	}
}
