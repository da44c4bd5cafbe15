/*
 * Caches whether the active termbase of a document defines any mandatory field. A call for a new
 * document, or a call after the cache is cleared, subscribes to termbase changes and reads the
 * definition; later calls for the same document return the stored flag. A termbase change for the
 * tracked document clears the cache and drops the subscription, then re-runs the check unless the
 * document is closing or closed.
 */
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer;
using System.Linq;

namespace Garletor.TranslationStudio.Editor.Terminology
{
   public class EditorTermbaseMandatoryFieldCheck
    {
        private readonly ProviderTermbasesObserver _providerTermbaseChange = new ProviderTermbasesObserver();
        private bool _hasMandatoryFields = false;
        private Definition _termbaseDefinition = null;

        private ITranslatableDocument Document { get; set; }

        public bool HasMandatoryFields(ITranslatableDocument document)
        {
            var docIsValid = Document == document;
            if (!docIsValid || _termbaseDefinition == null)
            {
                Document = document;
                _providerTermbaseChange.Subscribe(Document, ProviderTermbasesChanged);
                _hasMandatoryFields = false;

                // Without a provider or active termbase the definition stays null, so the next
                // call repeats the whole lookup.
                if (Document?.TermbaseProvider?.ActiveTermbase == null) return _hasMandatoryFields;

                _termbaseDefinition = Document.TermbaseProvider.ActiveTermbase.Definition;

                if (_termbaseDefinition.Fields != null && _termbaseDefinition.Fields.Any())
                    _hasMandatoryFields = _termbaseDefinition.Fields.Any(x => x.Mandatory);
            }

            return _hasMandatoryFields;
        }

        private void ProviderTermbasesChanged(ITranslatableDocument document)
        {
            if (Document == document)
            {
                _termbaseDefinition = null;
                _hasMandatoryFields = false;

                _providerTermbaseChange.Unsubscribe(Document);

                if (document.IsClosing || document.IsClosed) return;
                HasMandatoryFields(document);
            }
        }
    }
}
