/*
 * Sniffs a file on disk to decide whether it is a SubRip subtitle file and which encoding it uses.
 * Sniff takes an encoding hint from the suggested codepage or, failing that, from the source
 * language's default ANSI codepage. It passes that hint to encoding detection, stores the detected
 * line break type as metadata, then scans the file's content for timestamps.
 */
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.SubRip
{
    class SubRipSniffer : INativeFileSniffer
    {
        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            SniffInfo sniffInfo = new SniffInfo();

            if (File.Exists(nativeFilePath))
            {
                Encoding enc = null;

                if (suggestedCodepage != null)
                {
                    enc = suggestedCodepage.Encoding;
                }

                if (enc == null)
                {
                    //first check the language
                    if (suggestedSourceLanguage?.CultureInfo != null)
                    {
                        int ansiCodepage = FileEncoding.GetDefaultAnsiCodepage(suggestedSourceLanguage.CultureInfo);

                        // A zero codepage means the culture has no ANSI default, so detection runs
                        // with no hint.
                        if (ansiCodepage != 0)
                        {
                            enc = Encoding.GetEncoding(ansiCodepage);
                        }
                    }
                }

                string linebreakType;
                sniffInfo.DetectedEncoding = FileEncoding.Detect(nativeFilePath, enc, out linebreakType);
                // Falls back to CRLF when detection reports no line break type.
                sniffInfo.SetMetaData("LineBreakType", linebreakType ?? "\r\n");

                sniffInfo.IsSupported = IsFileSupported(nativeFilePath);
            }
            else
            {
                sniffInfo.IsSupported = false;
            }
            return sniffInfo;
        }

        //Test to make sure the file is a SubRip file
        private bool IsFileSupported(string filePath)
        {
            using (StreamReader sr = new StreamReader(filePath))
            {
                const string timestampPattern = @"(?:\d+\:){2}\d+\,(\d+)";
                // Blank lines and reads past end of file (which return null) still count toward
                // the nine lines checked.
                for (int i = 0; i < 9; ++i) //9 lines is enough
                {
                    string line = sr.ReadLine();
                    if (string.IsNullOrEmpty(line)) continue;
                    var expression = new Regex(timestampPattern, RegexOptions.Compiled);
                    var matches = expression.Matches(line);
                    // A line such as "00:00:01,000 --> 00:00:04,500" gives two matches and accepts
                    // the file, while a line with one or three timestamps does not.
                    if (matches.Count == 2) return true; //start and end timestamps
                }
            }

            return false;
        }
    }
}
