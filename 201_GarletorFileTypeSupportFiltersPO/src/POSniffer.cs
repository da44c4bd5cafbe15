/*
 * Decides whether a native file is a PO file and, if so, which encoding, line break style and
 * UTF-8 BOM flag to report. Sniff first checks that the file exists and that its first non-blank
 * line looks like PO content, then calls DetectEncoding. DetectEncoding picks the codepage in this
 * order: a valid suggested codepage, then a charset named in a header line, then the detector's
 * result if it is Certain, and otherwise UTF-8 as Likely. The two fields are shared state:
 * DetectEncoding fills them and Sniff then copies them into metadata, so that order must hold.
 */
using System;
using System.Globalization;
using System.IO;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.PO.Helpers;
using Garletor.FileTypeSupport.Filters.PO.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PO
{
    internal class POSniffer : INativeFileSniffer
    {
        /// <summary>
        /// Filled through the out parameters of FileEncoding.Detect in DetectEncoding and read by
        /// Sniff only after that call.
        /// </summary>
        private bool _hasBom;
        private string _lineBreakType;

        public SniffInfo Sniff(string nativeFilePath, Core.Globalization.Language suggestedSourceLanguage, Core.Globalization.Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var si = new SniffInfo();

            if (File.Exists(nativeFilePath))
            {
                if (!IsFileSupported(nativeFilePath))
                {
                    si.IsSupported = false;
                    return si;
                }

                DetectEncoding(nativeFilePath, si, suggestedCodepage);
                si.SetMetaData("LineBreakType", _lineBreakType);
                // The flag is stored as the lowercase text "true" or "false", using the invariant
                // culture.
                si.SetMetaData("hasUTF8BOM", _hasBom.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture));
                si.IsSupported = true;
            }
            else
            {
                si.IsSupported = false;
            }
            return si;
        }

        private void DetectEncoding(string nativeFilePath, SniffInfo info, Core.Globalization.Codepage suggestedCodepage)
        {
            // Detection runs even when the suggested codepage wins, because it also fills the line
            // break and BOM fields that Sniff writes out.
            Pair<Core.Globalization.Codepage, DetectionLevel> detectedEncoding = FileEncoding.Detect(nativeFilePath, null, out _lineBreakType, out _hasBom);

            if (suggestedCodepage.IsValidAndSupported())
            {
                info.DetectedEncoding = new Pair<Core.Globalization.Codepage, DetectionLevel>(suggestedCodepage, DetectionLevel.Certain);
                return;
            }

            var encoding = GetHeaderEncoding(nativeFilePath);
            if (!string.IsNullOrEmpty(encoding))
            {
                var enc = EncodingHelper.GetSupportedEncoding(encoding);
                if (enc != null)
                {
                    info.DetectedEncoding = new Pair<Core.Globalization.Codepage, DetectionLevel>(new Core.Globalization.Codepage(enc), DetectionLevel.Certain);
                    return;
                }
            }

            // A result that is not Certain is replaced by UTF-8 marked Likely, so a Likely guess
            // for another codepage is dropped.
            if (!detectedEncoding.Second.Equals(DetectionLevel.Certain))
            {
                detectedEncoding.First = new Core.Globalization.Codepage(System.Text.Encoding.UTF8);
                detectedEncoding.Second = DetectionLevel.Likely;
            }

            info.DetectedEncoding = detectedEncoding;
        }

        /// <summary>
        /// Reads lines until the helper both recognises an encoding line and extracts an encoding
        /// from it, and returns null if no line qualifies.
        /// </summary>
        private static string GetHeaderEncoding(string nativeFilePath)
        {
            using (var sr = new StreamReader(nativeFilePath))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (string.IsNullOrWhiteSpace(line))
                    {
                        continue;
                    }
                    var lineToHandle = line.Trim();
                    if (!EncodingHelper.IsEncodingLine(lineToHandle))
                    {
                        continue;
                    }

                    string encoding;
                    if (EncodingHelper.LineContainsEncoding(lineToHandle, out encoding))
                    {
                        return encoding;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only the first non-blank line decides the result, and an empty or all-blank file is
        /// rejected.
        /// </summary>
        private static bool IsFileSupported(string nativeFilePath)
        {
            using (var sr = new StreamReader(nativeFilePath))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (string.IsNullOrWhiteSpace(line)) continue;

                    var lineToSniff = line.Trim();
                    return IsLineSupported(lineToSniff);
                }
            }
            return false;
        }

        private static bool IsLineSupported(string line)
        {
            // Lines are trimmed first and the keyword must be followed by a space, so "msgid
            // \"x\"" passes while "msgstr \"\"" or a bare "msgid" fails.
            return line.StartsWith("#", StringComparison.Ordinal) || line.StartsWith("msgid ", StringComparison.Ordinal) || line.StartsWith("msgctxt ", StringComparison.Ordinal);
        }
    }
}
