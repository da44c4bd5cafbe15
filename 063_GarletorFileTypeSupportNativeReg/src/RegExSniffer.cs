using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    /// <summary>
    /// Supports a text file: one that reads in the encoding found for it without NUL characters. A file each of whose
    /// lines with text holds a tab is tab-delimited data, which the delimited text file type reads: it is not supported.
    /// </summary>
    public class RegExSniffer : INativeFileSniffer
    {
        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo();
            if (!File.Exists(nativeFilePath))
            {
                messageReporter?.ReportMessage(this, RegExFilterComponentBuilder.FileTypeDefinitionId, ErrorLevel.Error,
                    string.Format(RegExFilterComponentBuilder.GetString("FileNotFound"), nativeFilePath), null);
                return sniffInfo;
            }
            sniffInfo.DetectedEncoding = FileEncoding.Detect(nativeFilePath, suggestedCodepage?.Encoding, out _);
            string fileContent;
            using (var reader = new StreamReader(nativeFilePath, sniffInfo.DetectedEncoding.First.Encoding ?? Encoding.UTF8, true))
            {
                fileContent = reader.ReadToEnd();
            }
            var lines = fileContent.Split('\n').Where(line => line.Trim().Length > 0).ToList();
            sniffInfo.IsSupported = fileContent.IndexOf('\0') < 0 && !(lines.Count > 0 && lines.All(line => line.IndexOf('\t') >= 0));
            if (fileContent.IndexOf('\0') >= 0)
            {
                messageReporter?.ReportMessage(this, RegExFilterComponentBuilder.FileTypeDefinitionId, ErrorLevel.Warning,
                    string.Format(RegExFilterComponentBuilder.GetString("NotTextFile"), nativeFilePath), null);
            }
            return sniffInfo;
        }
    }
}
