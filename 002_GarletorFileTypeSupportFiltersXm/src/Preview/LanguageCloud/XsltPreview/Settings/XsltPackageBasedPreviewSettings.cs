/*
 * Holds the settings for a zipped preview package and maps them to a preview-type JSON object. The
 * stylesheet and output paths inside the package sit under "commonSettings" as "xsltRelativePath"
 * and "outputRelativePath". The package file path sits under "files" as "previewPackage". For
 * example,
 * {"commonSettings":{"xsltRelativePath":"x/main.xsl","outputRelativePath":"out"},"files":{"previewPackage":"C:\\p.zip"}}.
 */
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.XsltPreview.Settings
{
	internal class XsltPackageBasedPreviewSettings
	{
		private const string CommonSettingsKey = "commonSettings";
		private const string FilesKey = "files";
		private const string XsltRelativePathKey = "xsltRelativePath";
		private const string OutputRelativePathKey = "outputRelativePath";
		private const string PreviewPackageFileKey = "previewPackage";

		public string XsltRelativePath { get; set; }
		public string OutputRelativePath { get; set; }
		public string FilePath { get; set; }

		public XsltPackageBasedPreviewSettings()
		{
			ResetToDefaults();
		}

		public void ResetToDefaults()
		{
			// Relative paths default to empty strings, while the package path defaults to null.
			XsltRelativePath = "";
			OutputRelativePath = "";
			FilePath = null;
		}

		/// <summary>
		/// Resets first, then reads each key on its own. A "commonSettings" value that is not an
		/// object leaves both relative paths as empty strings.
		/// </summary>
		public void ReadFrom(JObject previewType)
		{
			ResetToDefaults();

			if (previewType.TryGetValue(CommonSettingsKey, out var commonSettingsValue)
				&& commonSettingsValue is JObject commonSettingsObject)
			{
				if (commonSettingsObject.TryGetValue(XsltRelativePathKey, out var xsltRelativePathValue))
				{
					XsltRelativePath = xsltRelativePathValue.Value<string>();
				}
				if (commonSettingsObject.TryGetValue(OutputRelativePathKey, out var outputRelativePathValue))
				{
					OutputRelativePath = outputRelativePathValue.Value<string>();
				}
			}

			if (previewType.TryGetValue(FilesKey, out var filesValue)
				&& filesValue is JObject filesObject
				&& filesObject.TryGetValue(PreviewPackageFileKey, out var previewPackageFileValue))
			{
				FilePath = previewPackageFileValue.Value<string>();
			}
		}

		/// <summary>
		/// Both sub-objects are rebuilt and replaced whole, so any extra keys they held are lost.
		/// </summary>
		public void SaveTo(JObject previewType)
		{
			var commonSettings = new JObject
			{
				[XsltRelativePathKey] = XsltRelativePath,
				[OutputRelativePathKey] = OutputRelativePath,
			};

			if (previewType.ContainsKey(CommonSettingsKey))
			{
				previewType[CommonSettingsKey] = commonSettings;
			}
			else
			{
				previewType.Add(CommonSettingsKey, commonSettings);
			}

			var files = new JObject
			{
				[PreviewPackageFileKey] = FilePath
			};

			if (previewType.ContainsKey(FilesKey))
			{
				previewType[FilesKey] = files;
			}
			else
			{
				previewType.Add(FilesKey, files);
			}
		}
	}
}
