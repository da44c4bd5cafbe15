/*
 * Holds the path of a user-supplied stylesheet and moves it in and out of a preview-type JSON
 * object, under "files" then "xsltFile". The path is null until a value is read or set.
 */
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.XsltPreview.Settings
{
	internal class SingleXsltBasedPreviewSettings
	{
		private const string FilesKey = "files";
		private const string XsltFileKey = "xsltFile";

		public string XsltFilePath { get; set; }

		public SingleXsltBasedPreviewSettings()
		{
			ResetToDefaults();
		}

		public void ResetToDefaults()
		{
			XsltFilePath = null;
		}

		/// <summary>
		/// Resets first, so a missing "files" object or a missing "xsltFile" key leaves the path
		/// null rather than keeping an earlier value.
		/// </summary>
		public void ReadFrom(JObject previewType)
		{
			ResetToDefaults();

			if (previewType.TryGetValue(FilesKey, out var filesValue)
				&& filesValue is JObject filesObject
				&& filesObject.TryGetValue(XsltFileKey, out var xsltFileValue))
			{
				XsltFilePath = xsltFileValue.Value<string>();
			}
		}

		/// <summary>
		/// The whole "files" object is replaced, so any other keys it held are dropped.
		/// </summary>
		public void SaveTo(JObject previewType)
		{
			var files = new JObject
			{
				[XsltFileKey] = XsltFilePath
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
