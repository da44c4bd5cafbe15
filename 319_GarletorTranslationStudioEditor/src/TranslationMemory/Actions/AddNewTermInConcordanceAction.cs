/*
 * Action that sends the text selected in the concordance search window to a term-adding flow.
 * OnInit builds a ConcordanceSearchCanAddTermCondition from the injected services and makes it the
 * enabled condition. Execute reads the selections and the active document's termbase provider from
 * that same condition, so it depends on OnInit having run first.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions;
using Garletor.TranslationStudio.Editor.Terminology;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class AddNewTermInConcordanceAction : AbstractAction
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITerminologyProviderViewerWrapper _wrapper;
        private readonly IEditorService _editorService;
        private readonly IAddNewTermEventPublisher _eventPublisher;
        /// <summary>
        /// Null until OnInit creates it; it is not set in the constructor.
        /// </summary>
        private ConcordanceSearchCanAddTermCondition _condition;

        public AddNewTermInConcordanceAction(IEventAggregator eventAggregator, ITerminologyProviderViewerWrapper wrapper, IEditorService editorService,  IAddNewTermEventPublisher eventPublisher)
        {
            _eventAggregator = eventAggregator;
            _wrapper = wrapper;
            _editorService = editorService;
            _eventPublisher = eventPublisher;
        }

        protected override void OnInit()
        {
            base.OnInit();
            _condition = new ConcordanceSearchCanAddTermCondition(_wrapper, _eventAggregator, _editorService);
            EnabledCondition = _condition;
        }

        public override void Execute()
        {
            // Only the source selection is trimmed, and a null source stays null through the ?.
            // operator. The target selection is passed unchanged, together with the literal false.
            var sourceSelection = _condition.CurrentSourceSelection?.Trim();
            var targetSelection = _condition.CurrentTargetSelection;
            var termbaseProvider = _condition.ActiveDocument.TermbaseProvider;

            _eventPublisher.PublishAddNewTermEvents(sourceSelection, targetSelection, false, termbaseProvider);
        }
    }
}
