/*
 * Base for Office file sniffers. Sniff stores its arguments in protected properties, calls
 * InitializeSettings, then IsFileSupported, and returns a SniffInfo whose IsSupported is that
 * result. Subclasses report problems through ReportError, which uses the reporter given to the
 * current Sniff call.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Sniffer
{
    internal abstract class MicrosoftOfficeSniffer : INativeFileSniffer
    {
        protected abstract bool IsFileSupported();

        protected abstract void InitializeSettings(ISettingsGroup settingsGroup);

        protected INativeTextLocationMessageReporter MessageReporter { get; private set; }

        protected string FilePath { get; private set; }
        
        protected Language SuggestedSourceLanguage { get; private set; }

        protected Codepage SuggestedCodePage { get; private set; }

        #region INativeFileSniffer implementation

        public SniffInfo Sniff(string filePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter nativeTextLocationMessageReporter, ISettingsGroup settingsGroup)
        {
            // These must be assigned before the abstract calls below, because subclasses read
            // FilePath and the reporter during them.
            FilePath = filePath;
            SuggestedSourceLanguage = suggestedSourceLanguage;
            SuggestedCodePage = suggestedCodepage;
            MessageReporter = nativeTextLocationMessageReporter;
            
            var result = new SniffInfo();
            InitializeSettings(settingsGroup);
            result.IsSupported = IsFileSupported();
            return result;
        }

        #endregion

        /// <summary>
        /// Messages are always at Error level. With no reporter the message is dropped silently.
        /// </summary>
        protected void ReportError(string snifferMessage, string snifferLocation = null)
        {
            if (MessageReporter != null)
            {
                MessageReporter.ReportMessage(this, FilePath, ErrorLevel.Error, snifferMessage, snifferLocation);
            }
        }
    }            
}
