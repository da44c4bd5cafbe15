/*
 * Holds two preview settings, an output relative path and a dependency archive path. It maps them
 * to and from a JSON preview-type object under "commonSettings.outputRelativePath" and
 * "files.dependencyFileArchive".
 */
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.SpecificBuiltInPreviews
{
	// ReSharper disable once InconsistentNaming
	internal class DependencyFilesOnlyPreviewSettings
	{
		private const string CommonSettingsKey = "commonSettings";
		private const string FilesKey = "files";
		private const string OutputRelativePathKey = "outputRelativePath";
		private const string DependencyFileArchiveKey = "dependencyFileArchive";

		public string OutputRelativePath { get; set; }
		public string FilePath { get; set; }
		public DependencyFilesOnlyPreviewSettings()
		{
			ResetToDefaults();
		}

		public void ResetToDefaults()
		{
			OutputRelativePath = "";
			FilePath = null;
		}

		public void ReadFrom(JObject previewType)
		{
			// Resetting first means a key missing from the JSON yields the default (empty path,
			// null archive) rather than a value left over from an earlier read.
			ResetToDefaults();
			if (previewType.TryGetValue(CommonSettingsKey, out var tr) && tr is JObject commonSettingsObj && commonSettingsObj.TryGetValue(OutputRelativePathKey, out var outputRelativePath))
			{
				OutputRelativePath = outputRelativePath.Value<string>();
			}
			if (previewType.TryGetValue(FilesKey, out var files) && files is JObject filesObj && filesObj.TryGetValue(DependencyFileArchiveKey, out var dependencyFileArchive))
			{
				FilePath = dependencyFileArchive.Value<string>();
			}
		}

		public void SaveTo(JObject previewType)
		{
			var commonSettingsObj = new JObject { { OutputRelativePathKey, OutputRelativePath } };
			// Both sub-objects are replaced whole, so any other keys stored under "commonSettings"
			// or "files" before the save are dropped.
			if (previewType.ContainsKey(CommonSettingsKey))
			{
				previewType[CommonSettingsKey] = commonSettingsObj;
			}
			else
			{
				previewType.Add(CommonSettingsKey, commonSettingsObj);
			}
			var filesObj = new JObject { { DependencyFileArchiveKey, FilePath } };
			if (previewType.ContainsKey(FilesKey))
			{
				previewType[FilesKey] = filesObj;
			}
			else
			{
				previewType.Add(FilesKey, filesObj);
			}
		}
	}
}
