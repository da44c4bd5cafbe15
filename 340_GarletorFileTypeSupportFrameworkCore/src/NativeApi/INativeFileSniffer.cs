using Garletor.Core.Globalization;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Tells whether a file type supports a native file, and what encoding and languages the file has.
    /// </summary>
    public interface INativeFileSniffer
    {
        SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup);
    }
}
