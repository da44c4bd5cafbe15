using System.IO;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Sniffer
{
	internal class MarkdownSniffer : INativeFileSniffer
	{
		/// <summary>
		/// Implementation of the INativeFileSniffer.Sniff method
		/// </summary>
		/// <param name="nativeFilePath">Path to the original document</param>
		/// <param name="suggestedSourceLanguage">The suggested source language of
		/// the document is automatically detected by certain import methods (e.g. Open XLIFF)</param>
		/// <param name="suggestedCodepage">The suggested codepage is automatically
		/// detected by certain import methods (e.g. Open XLIFF)</param>
		/// <param name="messageReporter">Reporter to return information and errors</param>
		/// <param name="settingsGroup">ISettingsGroup to test in project instance</param>
		/// <returns>SniffInfo structure where the following fields must be set:
		/// IsSupported, DetectedEncoding</returns>
		public SniffInfo Sniff(
			string nativeFilePath,
			Language suggestedSourceLanguage,
			Codepage suggestedCodepage,
			INativeTextLocationMessageReporter messageReporter,
			ISettingsGroup settingsGroup)
		{
			// Every file is reported as supported; only the encoding varies, so this sniffer never
			// rejects input.
			return new SniffInfo
			{
				IsSupported = true,
				DetectedEncoding = DetectEncoding(nativeFilePath, suggestedCodepage)
			};
		}

		// Uses the encoding the user has provided;
		// if none is provided, the encoding is detected from the file
		private Pair<Codepage, DetectionLevel> DetectEncoding(string nativeFilePath, Codepage suggestedCodepage)
		{
			System.Text.Encoding userEncoding = null;
			// A codepage given with no encoding falls back to detection, the same as no codepage
			// at all.
			if (suggestedCodepage != null)
			{
				userEncoding = suggestedCodepage.Encoding;
			}
			// A caller-supplied encoding is trusted outright as Certain, while detection reports
			// its own confidence level.
			return userEncoding == null ?
				FileEncoding.Detect(nativeFilePath, null, out _) :
				new Pair<Codepage, DetectionLevel>(suggestedCodepage, DetectionLevel.Certain);
		}
	}
}
