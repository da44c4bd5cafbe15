/*
 * Takes translated paragraph units that carry a data validation reference and stores their text in
 * the DataValidation entry for that sheet path and reference. That entry lives in the shared
 * writer context. The paragraph's default context display code picks the field: error title, error
 * body, prompt title or prompt body. Any other code appends the text to ContentToWrite followed by
 * a comma. Titles are limited to 32 characters and bodies to 255. Over-long text is reported as a
 * warning through a freshly obtained message reporter and then cut.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DataValidation
{
    internal class DataValidationParagraphRoute : IRoute<ParagraphUnitFound>
    {
        private readonly DataValidationWriterContext _writerContext;
        private readonly ParagraphUnitTextExtractor _extractor;
        private readonly Func<MessageReporterService> _messageReporterServiceFactory;

        public DataValidationParagraphRoute(DataValidationWriterContext context, ParagraphUnitTextExtractor extractor, Func<MessageReporterService> messageReporterServiceFactory)
        {
            _writerContext = context;
            _extractor = extractor;
            _messageReporterServiceFactory = messageReporterServiceFactory;
        }

        public bool CanHandle(ParagraphUnitFound paragraph)
        {
            // Paragraphs without the data validation reference metadata are left to other routes.
            return paragraph.ContainsMetadata(DataValidationConstants.DataValidationReferenceMetadataKey);
        }

        public void Handle(ParagraphUnitFound paragraph)
        {
            var dataValidationReference = paragraph.ParagraphUnit.DefaultContext().GetMetaData(DataValidationConstants.DataValidationReferenceMetadataKey);
            var sheetRelativePath = paragraph.ParagraphUnit.DefaultContext().GetMetaData(DataValidationConstants.DataValidationSheetRelativePathMetadataKey);
            var paragraphUnit = paragraph.ParagraphUnit;
            var contextCode = paragraphUnit.DefaultContext().DisplayCode;

            // A missing sheet path becomes the empty-string key. The worksheet writer route falls
            // back to that key when the current worksheet has no entry.
            var dataValidation = _writerContext.GetOrCreateDataValidation(sheetRelativePath ?? string.Empty, dataValidationReference);
            var content = _extractor.ExtractTextFromActiveParagraph(paragraph.ParagraphUnit);

            SetContent(contextCode, dataValidation, content);
        }

        private void SetContent(string contextCode, DataValidation dataValidation, string content)
        {
            switch (contextCode)
            {
                case "DET":
                    dataValidation.ErrorTitle = GetContentAfterApplyingLengthRestriction(content,
                        32, ExcelStringResources.DataValidationContextErrorTitle);
                    break;
                case "DEB":
                    dataValidation.ErrorBody = GetContentAfterApplyingLengthRestriction(content,
                        255, ExcelStringResources.DataValidationContextErrorMessage);
                    break;
                case "DPT":
                    dataValidation.PromptTitle = GetContentAfterApplyingLengthRestriction(content,
                        32, ExcelStringResources.DataValidationContextPromptTitle);
                    break;
                case "DPB":
                    dataValidation.PromptBody = GetContentAfterApplyingLengthRestriction(content,
                        255, ExcelStringResources.DataValidationContextPromptMessage);
                    break;
                default:
                    // Other codes accumulate as a comma-separated list, e.g. "Yes" then "No" gives
                    // "Yes,No," with the trailing comma kept.
                    dataValidation.ContentToWrite.Append(content);
                    dataValidation.ContentToWrite.Append(',');
                    break;
            }
        }

        private string GetContentAfterApplyingLengthRestriction(string value, int maxLength, string valueType)
        {
            var validLength = ValidateLengthRestriction(value, maxLength, valueType);
            if (validLength)
            {
                return value;
            }

            // Keeps maxLength - 1 characters: a 40-character title with a limit of 32 becomes 31
            // characters.
            return value.Substring(0, maxLength - 1);
        }

        /// <summary>
        /// Only strictly longer text fails, so a 32-character title or a 255-character body passes
        /// unchanged and raises no warning.
        /// </summary>
        private bool ValidateLengthRestriction(string value, int maxLength, string valueType)
        {
            if (value.Length > maxLength)
            {
                var warningMessage = string.Format(ExcelStringResources.DataValidationWarningLength, valueType, maxLength);
                ReportWarningMessage(warningMessage);
                return false;
            }

            return true;
        }

        private void ReportWarningMessage(string message)
        {
            // The factory is invoked for each warning, so the reporter is obtained only when a
            // warning is actually raised.
            var messageReporterService = _messageReporterServiceFactory();
            // The warning carries only the filter name and level; both location arguments are
            // null.
            messageReporterService.ReportMessage("SpreadsheetML v. 1", ErrorLevel.Warning, message, null, null);
        }
    }
}
