using System;
using System.IO;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Preview.Common;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview
{
	/// <summary>
	/// Turns the annotated target the navigable preview generator wrote into the preview page: the
	/// style sheet of the preview settings (T) makes HTML of it and the segment marks become the
	/// page's segments. Without a style sheet the node tree page is made, or the file is left as
	/// it is, as the no-XSLT handling says.
	/// </summary>
	internal class XmlPreviewFileTweaker<T> : AbstractFilePostTweaker, ISettingsAware where T : Settings.PreviewSettings, new()
	{
		private readonly NoXsltHandlingType _noXsltHandlingType;
		private T _previewSettings = new T();

		/// <summary>
		/// Without a style sheet the node tree page is made, as for the navigable preview of the
		/// other XML file types.
		/// </summary>
		public XmlPreviewFileTweaker()
			: this(NoXsltHandlingType.UseNodeTreeXslt)
		{
		}

		public XmlPreviewFileTweaker(NoXsltHandlingType noXsltHandlingType)
		{
			_noXsltHandlingType = noXsltHandlingType;
			RequireValidEncoding = false;
		}

		public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
		{
			_previewSettings = new T();
			_previewSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
		}

		protected override void Tweak(INativeOutputFileProperties outputFileProperties)
		{
			var outputPath = outputFileProperties.OutputFilePath;
			var xsltFile = _previewSettings.XsltFile;
			if (xsltFile != null)
			{
				TransformWithStyleSheet(outputPath, xsltFile);
			}
			else if (_noXsltHandlingType == NoXsltHandlingType.UseNodeTreeXslt)
			{
				var htmlPath = outputPath + ".preview.html";
				NodeTreePreviewTransformer.Transform(outputPath, htmlPath);
				File.Copy(htmlPath, outputPath, true);
				File.Delete(htmlPath);
			}
		}

		private static void TransformWithStyleSheet(string outputPath, DependencyFile xsltFile)
		{
			var styleSheet = FileSerializer.DeserializeFile(xsltFile.File);
			var tempDirectory = Path.Combine(Path.GetTempPath(), "xml2_preview_" + Guid.NewGuid());
			Directory.CreateDirectory(tempDirectory);
			try
			{
				var htmlPath = Path.Combine(tempDirectory, "preview.html");
				PreviewXsltTransformation.Transform(tempDirectory, File.ReadAllText(outputPath), styleSheet.FullPath, htmlPath);
				CommonPreviewTransformationParts.ModifyPreviewHtml(htmlPath, outputPath);
			}
			finally
			{
				Directory.Delete(tempDirectory, true);
				if (File.Exists(styleSheet.FullPath))
				{
					File.Delete(styleSheet.FullPath);
				}
			}
		}
	}
}
