/*
 * Decides whether a path is a supported RTF file. A missing file is rejected without a message,
 * and a file whose detected MIME type is not rich text is rejected with an error message. A file
 * containing the bilingual marker is rejected without a message, and any other file is supported.
 */
using System.IO;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RTF
{
    internal class RTFSniffer : INativeFileSniffer
    {
        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo();

            if (File.Exists(nativeFilePath))
            {
                if (!IsValidRTF(nativeFilePath))
                {
                    sniffInfo.IsSupported = false;
                    messageReporter.ReportMessage(this, "", ErrorLevel.Error, StringResources.InvalidRTF, null);
                    return sniffInfo;
                }

                // Runs only after the MIME check passes, so the line-by-line scan is done only on
                // files already detected as rich text.
                if (IsRTFBilingual(nativeFilePath))
                {
                    sniffInfo.IsSupported = false;
                    return sniffInfo;
                }

                sniffInfo.IsSupported = true;
            }
            else
            {
                sniffInfo.IsSupported = false;
            }
            return sniffInfo;
        }

        private bool IsRTFBilingual(string filePath)
        {
            using (StreamReader sReader = new StreamReader(filePath))
            {
                // Reads until the end of the stream or until the first line that contains the
                // literal marker, so a file without the marker is read in full.
                while (sReader.Peek() >= 0)
                {
                    var line = sReader.ReadLine();
                    if (line.Contains("<\\}0\\{>"))
                        return true;
                }
            }
            return false;
        }

        private bool IsValidRTF(string nativeFilePath)
        {
            return MimeDetector.GetMimeFromFile(nativeFilePath) == "text/richtext";
        }
    }
}
