/*
 * Checks a translated sheet name and stops writing at the first rule it breaks.
 * ValidateTranslatedSheetName runs the blank, character, quote and uniqueness checks in that
 * order. A failing check formats a resource message with the name and passes it to
 * ReportErrorMessage. That method reports the message as an error and then throws
 * FileTypeSupportException, so the later checks never run. Uniqueness is judged against names
 * already held in the sheet-names writer context.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames
{
    /// <summary>
    /// Validator checks sheet name for invalid chars and reports possible issues.
    /// </summary>
    internal class SheetNameValidator
    {
        public static readonly List<char> ForbiddenCharsInName = new List<char> {':', '\\', '/', '?', '*', '[', ']'};

        private readonly SheetNamesWriterContext _sheetNamesWriterContext;
        /// <summary>
        /// The factory is invoked only when an error is being reported, so no reporter is created
        /// for names that pass.
        /// </summary>
        private readonly System.Func<MessageReporterService> _messageReporterServiceFactory;

        public SheetNameValidator(SheetNamesWriterContext sheetNamesWriterContext,
            System.Func<MessageReporterService> messageReporterServiceFactory)
        {
            _sheetNamesWriterContext = sheetNamesWriterContext;
            _messageReporterServiceFactory = messageReporterServiceFactory;
        }

        /// <summary>
        /// The order of checks matters. A null or empty name throws in ValidateNonBlank before
        /// ValidateCharacters would call Any on a null string.
        /// </summary>
        public void ValidateTranslatedSheetName(string newSheetName)
        {
            ValidateNonBlank(newSheetName);
            ValidateCharacters(newSheetName);
            ValidateNonQuoted(newSheetName);
            ValidateUniqueness(newSheetName);
        }

        /// <summary>
        /// This method is public, so it can be used without the other checks. For example, if the
        /// context already holds "Sales", validating "Sales" throws.
        /// </summary>
        public void ValidateUniqueness(string newSheetName)
        {
            if (_sheetNamesWriterContext.ContainsSheetName(newSheetName))
            {
                var errorMessage = string.Format(ExcelStringResources.SheetNameErrorUniqueness, newSheetName);
                ReportErrorMessage(errorMessage);
            }
        }

        private void ValidateCharacters(string newSheetName)
        {
            // For example, "Q1/Q2" fails because it contains '/'.
            if (newSheetName.Any(c => ForbiddenCharsInName.Contains(c)))
            {
                var errorMessage = string.Format(ExcelStringResources.SheetNameErrorCharacters, newSheetName);
                ReportErrorMessage(errorMessage);
            }
        }

        private void ValidateNonBlank(string newSheetName)
        {
            if (string.IsNullOrEmpty(newSheetName))
            {
                var errorMessage = string.Format(ExcelStringResources.SheetNameErrorBlank, newSheetName);
                ReportErrorMessage(errorMessage);
            }
        }

        private void ValidateNonQuoted(string newSheetName)
        {
            // This guard keeps First() and Last() from throwing on an empty sequence when the
            // method is reached with an empty string.
            if (!newSheetName.Any())
            {
                return;
            }

            // Only a leading or trailing apostrophe is rejected. "'Budget" and "Budget'" fail,
            // while "Q1's" passes.
            if (newSheetName.First() == '\'' || newSheetName.Last() == '\'')
            {
                var errorMessage = string.Format(ExcelStringResources.SheetNameErrorQuoted, newSheetName);
                ReportErrorMessage(errorMessage);
            }
        }

        /// <summary>
        /// The message is reported through the factory's reporter before the exception is thrown.
        /// Callers therefore see both a logged error and an aborted write.
        /// </summary>
        protected virtual void ReportErrorMessage(string message)
        {
            _messageReporterServiceFactory()
                .ReportMessage("SpreadsheetML v. 1", ErrorLevel.Error, message, null, null);

            throw new FileTypeSupportException(message);
        }
    }
}
