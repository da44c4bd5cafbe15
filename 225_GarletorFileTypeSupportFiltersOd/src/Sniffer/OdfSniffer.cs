using System;
using System.IO;
using System.IO.Compression;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.FileProcessingCore.Sniffer
{
	/// <summary>
	/// Accepts an OpenDocument package whose "mimetype" entry names the kind the subclass binds
	/// (a document or its template); the XML parts inside are always UTF-8.
	/// </summary>
	public abstract class OdfSniffer : INativeFileSniffer
	{
		private const string MimeTypePrefix = "application/vnd.oasis.opendocument.";

		protected abstract OdfType OdfType { get; }

		public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
			INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
		{
			var sniffInfo = new SniffInfo
			{
				DetectedEncoding = new Pair<Codepage, DetectionLevel>(new Codepage(System.Text.Encoding.UTF8), DetectionLevel.Certain),
				SuggestedTargetEncoding = EncodingCategory.Unicode
			};
			sniffInfo.IsSupported = GetOdfType(nativeFilePath) == OdfType;
			return sniffInfo;
		}

		/// <summary>
		/// The kind a package declares in its "mimetype" entry, or NotSupported for anything else.
		/// </summary>
		public static OdfType GetOdfType(string filePath)
		{
			try
			{
				using (var archive = ZipFile.OpenRead(filePath))
				{
					var entry = archive.GetEntry("mimetype");
					if (entry == null)
					{
						return OdfType.NotSupported;
					}
					string mimeType;
					using (var reader = new StreamReader(entry.Open()))
					{
						mimeType = reader.ReadToEnd().Trim();
					}
					if (!mimeType.StartsWith(MimeTypePrefix, StringComparison.Ordinal))
					{
						return OdfType.NotSupported;
					}
					switch (mimeType.Substring(MimeTypePrefix.Length).Replace("-template", string.Empty))
					{
						case "text": return OdfType.Odt;
						case "presentation": return OdfType.Odp;
						case "spreadsheet": return OdfType.Ods;
						default: return OdfType.NotSupported;
					}
				}
			}
			catch (InvalidDataException)
			{
				return OdfType.NotSupported;
			}
		}
	}
}
