/*
 * Handles the XLIFF document element when parsing starts. It sets up the select-navigable state
 * for the document and reads the source and target languages into the shared document context. The
 * source language is always assigned, even when detection returns null. The target language is
 * assigned only when one is detected.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    using Localization.Xliff.OM.Core;

    using Garletor.Core.Globalization;
    using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
    using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
    using Garletor.FileTypeSupport.Filters.Xliff2.Services;

    internal class XliffDocumentConsumer : Consumer<XliffElementMessage<XliffDocument>>
    {
        private readonly IXliffDocumentContext _xliffDocumentContext;
        private readonly ISelectNavigableContext _selectNavigableContext;

        private readonly IXliffLanguageService _xliffLanguageService;

        public XliffDocumentConsumer(
            IXliffDocumentContext xliffDocumentContext,
            ISelectNavigableContext selectNavigableContext,
            IXliffLanguageService xliffLanguageService)
            : base()
        {
            _xliffDocumentContext = xliffDocumentContext;
            _selectNavigableContext = selectNavigableContext;

            _xliffLanguageService = xliffLanguageService;
        }

        protected override void Consume(
            XliffElementMessage<XliffDocument> message)
        {
            var xliffDocument = message.XliffElement;

            // Sets up the document-level select-navigable state before any unit-level state is set
            // up by UnitConsumer.
            _selectNavigableContext.InitializeDocumentSelectNavigable(xliffDocument);

            DetectSourceLanguage(xliffDocument);
            DetectTargetLanguage(xliffDocument);
        }

        private void DetectSourceLanguage(
            XliffDocument xliffDocument)
        {
            // The result is assigned without any null check, so a source language that is not
            // detected leaves null in the context.
            Language sourceLanguage = _xliffLanguageService.DetectLanguageFromString(xliffDocument.SourceLanguage);

            _xliffDocumentContext.SourceLanguage = sourceLanguage;
        }

        private void DetectTargetLanguage(
            XliffDocument xliffDocument)
        {
            Language targetLanguage = _xliffLanguageService.DetectLanguageFromString(xliffDocument.TargetLanguage);

            // A null result leaves TargetLanguage in the context unchanged; ReferenceEquals skips
            // any overloaded == operator on Language.
            if (!ReferenceEquals(targetLanguage, null))
            {
                _xliffDocumentContext.TargetLanguage = targetLanguage;
            }
        }
    }
}
