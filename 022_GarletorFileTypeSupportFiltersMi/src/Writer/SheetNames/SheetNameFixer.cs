/*
 * Shortens a sheet name longer than 31 characters to its first 31 characters and reports a warning
 * each time it does so. Shorter names come back unchanged. The reporter service is obtained from
 * the injected factory only when a warning is actually sent, and because the reporting method is
 * virtual, a subclass can override how the warning is delivered.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames
{
    internal class SheetNameFixer
    {
        /// <summary>
        /// Invoked at each warning rather than stored once, so the service is obtained at report
        /// time.
        /// </summary>
        private readonly Func<MessageReporterService> _messageReporterServiceFactory;

        public SheetNameFixer(Func<MessageReporterService> messageReporterServiceFactory)
        {
            _messageReporterServiceFactory = messageReporterServiceFactory;
        }

        public string FixSheetNameIfNecessary(string newSheetName)
        {
            return TruncateLength(newSheetName);
        }

        private string TruncateLength(string newSheetName)
        {
            // For example, a 40-character name is over the limit and becomes its first 31
            // characters, while a name of exactly 31 characters passes through.
            if (newSheetName.Length > 31)
            {
                // The warning is formatted with the full, untruncated name.
                var warningMessage = string.Format(ExcelStringResources.SheetNameWarningLength, newSheetName);
                ReportWarningMessage(warningMessage);
                return newSheetName.Substring(0, 31);
            }
            return newSheetName;
        }

        protected virtual void ReportWarningMessage(string message)
        {
            // Passes a fixed source label, Warning level, and null for the final two arguments.
            _messageReporterServiceFactory().ReportMessage("SpreadsheetML v. 1", ErrorLevel.Warning, message, null, null);
        }
    }
}
