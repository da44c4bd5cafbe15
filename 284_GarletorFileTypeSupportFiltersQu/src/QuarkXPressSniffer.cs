/*
 * Reads the file's header for an XPress Tags version and an encoding, and accepts the file only
 * when that gives a supported codepage, which is then reported as certainly detected.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.QuarkXPress.Common;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress
{
	/// <summary>
	/// Takes a file whose header names an XPress Tags version and an encoding it knows, and gives that
	/// encoding.
	/// </summary>
	internal class QuarkXPressSniffer : INativeFileSniffer
	{
		public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
			INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
		{
			var sniffInfo = new SniffInfo();
			Codepage codepage = QuarkXPressHelper.DetectVersionAndEncodingFromHeader(nativeFilePath, QuarkConstants.VersionRegex);
			// A header with no version or encoding that the helper recognises yields null or an
			// unsupported codepage; either way the file is refused, and an error is reported only
			// when a reporter was passed.
			sniffInfo.IsSupported = codepage != null && codepage.IsSupported;
			if (sniffInfo.IsSupported)
			{
				sniffInfo.DetectedEncoding = new Pair<Codepage, DetectionLevel>(codepage, DetectionLevel.Certain);
			}
			else if (messageReporter != null)
			{
				messageReporter.ReportMessage(this, nativeFilePath, ErrorLevel.Error, Resources.StringResources.SnifferMessage, null);
			}

			return sniffInfo;
		}
	}
}
