/*
 * Shows the source and target language flags for one translatable document and redraws them
 * whenever the document's descriptor reports a language change. Assigning Document moves the event
 * handlers from the old document's descriptor to the new one's before the flags are refreshed.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    internal class DocumentLanguageFlagsControl : SourceTargetLanguageFlagsControl
    {
        private ITranslatableDocument _document;

        /// <summary>
        /// Handlers are removed only on explicit disposal, so the descriptor no longer holds
        /// references to this control afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DetatchDocumentEvents();
            }
            base.Dispose(disposing);
        }

        public ITranslatableDocument Document
        {
            get { return _document;}
            set
            {
                // Detaching before the field is replaced is required, since afterwards the old
                // descriptor can no longer be reached and would keep calling this control.
                DetatchDocumentEvents();
                _document = value;
                AttachDocumentEvents();
                // Refreshes at once, because a newly assigned document fires no change events for
                // its current languages.
                UpdateUI();	
            }
        }

        private void AttachDocumentEvents()
        {
            if (_document != null)
            {
                _document.Descriptor.SourceLanguageChanged += Descriptor_SourceLanguageChanged;
                _document.Descriptor.TargetLanguageChanged += Descriptor_TargetLanguageChanged;
            }
        }

        private void DetatchDocumentEvents()
        {
            if (_document != null)
            {
                _document.Descriptor.SourceLanguageChanged -= Descriptor_SourceLanguageChanged;
                _document.Descriptor.TargetLanguageChanged -= Descriptor_TargetLanguageChanged;
            }
        }

        private void Descriptor_SourceLanguageChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void Descriptor_TargetLanguageChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Null when no document is set; the same holds for the target language.
        /// </summary>
        protected override Language SourceLanguage
        {
            get { return _document == null ? null : _document.Descriptor.SourceLanguage; }
        }

        protected override Language TargetLanguage
        {
            get { return _document == null ? null : _document.Descriptor.TargetLanguage; }
        }
    }
}
