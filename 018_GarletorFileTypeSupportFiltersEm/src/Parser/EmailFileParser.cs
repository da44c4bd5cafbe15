/*
 * Turns one loaded email into framework content. The subject becomes a paragraph unit with a
 * subject context. The body is encoded into a stream and handed to an embedded processor chosen by
 * body type. Results leave only through the two callbacks given to the constructor, and disposing
 * releases the loaded message.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.Email.Common;
using Garletor.FileTypeSupport.Filters.Email.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Aspose.Email.Mapi;

namespace Garletor.FileTypeSupport.Filters.Email.Parser
{
    internal class EmailFileParser : IDisposable
    {
        private bool _isDisposed;
        private EmailMessage _emailMessage;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private CommonSettings _commonSettings;
        private readonly Action<IParagraphUnit> _paragraphUnitPublisher;
        private readonly Action<ProcessSubContentEventArgs> _subContentPublisher;
        private readonly IFileProperties _fileProperties;

        public EmailFileParser(
            IFileProperties fileProperties,
            GarletorFrameworkService garletorFrameworkService,
            CommonSettings commonSettings,
            Action<IParagraphUnit> paragraphUnitPublisher, 
            Action<ProcessSubContentEventArgs> subContentPublisher)
        {
            // The message is loaded before any field is assigned, so an unsupported file type
            // throws from the constructor.
            _emailMessage = new EmailMessage(fileProperties.FileConversionProperties.InputFilePath);
            _fileProperties = fileProperties;
            _garletorFrameworkService = garletorFrameworkService;
            _commonSettings = commonSettings;
            _paragraphUnitPublisher = paragraphUnitPublisher;
            _subContentPublisher = subContentPublisher;
        }
        
        public void ExtractSubject()
        {
            // One paragraph unit holds the whole subject as a single source text, tagged with a
            // subject context so later stages can recognise it.
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();
            var contextInfo = _garletorFrameworkService.CreateStandardContextInfo(
                EmailContextInfoType.Subject, EmailContextInfo.SubjectCode, EmailContextInfo.SubjectName);

            paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);

            var text = _garletorFrameworkService.CreateText(_emailMessage.Subject);
            paragraphUnit.Source.Add(text);

            _paragraphUnitPublisher(paragraphUnit);
        }

        public void ExtractBody()
        {
            using (var ms = new MemoryStream())
            {
                // A null body becomes an empty byte array; bytes use the file's original encoding,
                // which EmailParser sets to UTF-8.
                var messageBytes = _fileProperties.FileConversionProperties.OriginalEncoding.Encoding.GetBytes(_emailMessage.Body ?? string.Empty);

                ms.Write(messageBytes, 0, messageBytes.Length);
                // Rewinding is needed because writing leaves the position at the end, where a
                // reader would find no bytes.
                ms.Position = 0;
                // HTML bodies go to the HTML processor, and every other body type goes to the
                // plain-text one.
                var source = _emailMessage.BodyType == BodyContentType.Html
                    ? _commonSettings.EmbeddedProcessorIdForHtmlContent
                    : _commonSettings.EmbeddedProcessorIdForPlainTextContent;
                
                // The stream is disposed when the using block ends, so it is only readable during
                // this call.
                _subContentPublisher(new ProcessSubContentEventArgs(source, ms));
            }
        }

        public void Dispose()
        {
            Dispose(true); 
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls are no-ops.
            if(_isDisposed)
                return;

            if (disposing)
            {
                _emailMessage?.Dispose();
                _emailMessage = null;
            }
            _isDisposed = true;
        }
    }
}
