/*
 * Provides an enabled-state condition that holds only when the base active-segment check passes
 * and the active document has a translation provider that reports CanTranslate. The value is
 * recomputed on each EditorTranslationProviderStatusChangedEvent, so it follows provider changes
 * even when the active segment does not change.
 */
using System.ObservableExtensions;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Api.Editor.Events;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions
{
    class ActiveSegmentCanTranslateCondition : ActiveSegmentCondition, IActiveSegmentCanTranslateCondition
    {
        public ActiveSegmentCanTranslateCondition(IEditorService editorService, IEventAggregator eventAggregator) 
            : base(editorService)
        {
            // The subscription made here keeps the value current when a provider's ability to
            // translate changes while the same segment stays active.
            eventAggregator.GetEvent<EditorTranslationProviderStatusChangedEvent>().Subscribe(OnEditorTranslationProviderStatusChanged);
        }

        void OnEditorTranslationProviderStatusChanged(EditorTranslationProviderStatusChangedEvent @event)
        {
            UpdateValue();
        }

        /// <summary>
        /// The &amp;&amp; short-circuits left to right: when the base check fails, the provider is
        /// never read, and the null test runs before CanTranslate.
        /// </summary>
        protected override bool GetValue()
        {
            // A document without a provider cannot translate, as in the update condition.
            return base.GetValue() && ActiveDocument.EditorTranslationProvider != null && ActiveDocument.EditorTranslationProvider.CanTranslate;
        }
    }
}
