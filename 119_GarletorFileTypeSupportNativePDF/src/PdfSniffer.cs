/*
 * Sniff checks that the path exists, then has HasPdfHeader read at most the first 1024 bytes and
 * search them for the header at every offset. A missing file is rejected silently; an existing
 * file without the header is rejected and, when a reporter is given, reported as an error.
 */
using System.IO;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.PDF
{
    /// <summary>
    /// Accepts files that exist and carry the PDF header ("%PDF-") within their first 1024 bytes, where readers look
    /// for it; whether the document can be read is known only when it is converted.
    /// </summary>
    internal class PdfSniffer : INativeFileSniffer
    {
        private const int HeaderSearchLength = 1024;
        /// <summary>
        /// Five ASCII bytes, so a match at offset k needs k + 5 bytes read.
        /// </summary>
        private static readonly byte[] Header = Encoding.ASCII.GetBytes("%PDF-");

        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo();

            if (!File.Exists(nativeFilePath))
            {
                sniffInfo.IsSupported = false;
                return sniffInfo;
            }

            sniffInfo.IsSupported = HasPdfHeader(nativeFilePath);
            if (!sniffInfo.IsSupported && messageReporter != null)
            {
                messageReporter.ReportMessage(this, Constants.FileTypeId, ErrorLevel.Error, StringResources.InvalidPDF, string.Empty);
            }
            return sniffInfo;
        }

        private static bool HasPdfHeader(string nativeFilePath)
        {
            var start = new byte[HeaderSearchLength];
            int length;
            using (var stream = File.OpenRead(nativeFilePath))
            {
                // Only the bytes this single Read returned are searched; a file shorter than five
                // bytes leaves no offset to test.
                length = stream.Read(start, 0, start.Length);
            }

            // With 1024 bytes read, offsets 0 to 1019 are tried; a header starting at 1020 would
            // not fit and is not found.
            for (var offset = 0; offset + Header.Length <= length; offset++)
            {
                var found = true;
                for (var i = 0; i < Header.Length && found; i++)
                {
                    found = start[offset + i] == Header[i];
                }
                if (found)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
