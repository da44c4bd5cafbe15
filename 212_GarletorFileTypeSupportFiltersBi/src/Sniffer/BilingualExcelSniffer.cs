using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Sniffer
{
    /// <summary>
    /// Keeps the file and the reporter of one sniff for the derived sniffer's checks and messages; one instance
    /// sniffs one file at a time.
    /// </summary>
    internal abstract class BilingualExcelSniffer : INativeFileSniffer
    {
        protected string FilePath { get; private set; }

        protected INativeTextLocationMessageReporter MessageReporter { get; private set; }

        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            FilePath = nativeFilePath;
            MessageReporter = messageReporter;
            InitializeSettings(settingsGroup);
            return new SniffInfo { IsSupported = IsFileSupported() };
        }

        protected abstract bool IsFileSupported();

        protected abstract void InitializeSettings(ISettingsGroup settingsGroup);

        /// <summary>
        /// Reports an error about the file; nothing is reported without a reporter.
        /// </summary>
        protected void ReportError(string message)
        {
            MessageReporter?.ReportMessage(this, FilePath, ErrorLevel.Error, message, null);
        }
    }
}
