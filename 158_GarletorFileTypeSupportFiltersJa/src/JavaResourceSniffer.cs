using System;
using System.IO;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    /// <summary>
    /// Takes any text file (one without NUL characters in an 8-bit encoding) as a Java resource file and
    /// finds its encoding; the file type's name pattern chose the file.
    /// </summary>
    internal class JavaResourceSniffer : INativeFileSniffer
    {
        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo { SuggestedTargetEncoding = EncodingCategory.Unicode };
            byte[] content = File.ReadAllBytes(nativeFilePath);
            bool hasUtf8Bom;
            sniffInfo.DetectedEncoding = JavaResourceEncoding.Detect(content, out hasUtf8Bom);
            sniffInfo.SetMetaData(JavaResourceEncoding.HasUtf8BomKey, hasUtf8Bom.ToString());

            bool isUnicode = sniffInfo.DetectedEncoding.First.Encoding is System.Text.UnicodeEncoding;
            sniffInfo.IsSupported = isUnicode || Array.IndexOf(content, (byte)0) < 0;
            if (!sniffInfo.IsSupported && messageReporter != null)
            {
                messageReporter.ReportMessage(this, nativeFilePath, ErrorLevel.Error, StringResources.NotATextFile, null);
            }

            return sniffInfo;
        }
    }
}
