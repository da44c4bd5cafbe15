/*
 * Decides whether a term can be added from concordance search. The constructor subscribes to
 * source and target selection events through the event aggregator, and each handler stores the
 * selected text and calls UpdateValue. GetValue needs the base condition, non-blank source text, a
 * connected termbase provider and an active termbase that is not read-only, and the viewer
 * wrapper's CanAddTerm must agree.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Editor.TranslationMemory.Events;
using System;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions
{
    internal class ConcordanceSearchCanAddTermCondition : ActiveDocumentCondition
    {
        private readonly ITerminologyProviderViewerWrapper _terminologyViewerWrapper;
        private readonly IEventAggregator _eventAggregator;

        public ConcordanceSearchCanAddTermCondition(ITerminologyProviderViewerWrapper terminologyViewerWrapper, IEventAggregator eventAggregator, IEditorService editorService)
            : base(editorService)
        {
            _terminologyViewerWrapper = terminologyViewerWrapper;
            _eventAggregator = eventAggregator;
            // Subscribing in the constructor means selections are tracked for the whole life of
            // the condition, not only while a document is active.
            _eventAggregator.GetEvent<ConcordanceSearchSourceSelectionChanged>()
                .Subscribe(o =>
                {
                    SourceSelectionChanged(o.SelectedText);
                });
            _eventAggregator.GetEvent<ConcordanceSearchTargetSelectionChanged>()
                .Subscribe(o =>
                {
                    TargetSelectionChanged(o.SelectedText);
                });
        }

        public string CurrentSourceSelection { get; private set; }

        public string CurrentTargetSelection { get; private set; }

        protected override bool GetValue()
        {
            // Whitespace-only source text such as "  " counts as no selection, and ?.IsConnected
            // == true treats a null provider as not connected.
            return base.GetValue() && !string.IsNullOrWhiteSpace(CurrentSourceSelection)
                                   && ActiveDocument.TermbaseProvider?.IsConnected == true && HasWritePermission(ActiveDocument);
        }

        private bool HasWritePermission(ITranslatableDocument activeDocument)
        {
            // A missing document, provider or active termbase means no permission; the read-only
            // flag is checked before the wrapper is asked.
            if (activeDocument?.TermbaseProvider?.ActiveTermbase == null)
            {
                return false;
            }

            if (activeDocument.TermbaseProvider.ActiveTermbase.IsReadOnly)
            {
                return false;
            }
            return _terminologyViewerWrapper.CanAddTerm();
        }

        private void TargetSelectionChanged(string selectedText)
        {
            CurrentTargetSelection = selectedText;
            UpdateValue();
        }

        private void SourceSelectionChanged(string selectedText)
        {
            CurrentSourceSelection = selectedText;
            UpdateValue();
        }
    }
}
