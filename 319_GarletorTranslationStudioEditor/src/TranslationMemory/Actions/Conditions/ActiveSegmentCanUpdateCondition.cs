/*
 * Provides an enabled-state condition that is true only when the active document exists, has a
 * translation provider, passes the base active-segment check, and that provider reports CanUpdate.
 * Every EditorTranslationProviderStatusChangedEvent triggers a fresh evaluation, so the state
 * follows the provider's status.
 */
using System.ObservableExtensions;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Api.Editor.Events;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions
{
    class ActiveSegmentCanUpdateCondition : ActiveSegmentCondition, IActiveSegmentCanUpdateCondition
    {
        public ActiveSegmentCanUpdateCondition(IEditorService editorService, IEventAggregator eventAggregator) 
            : base(editorService)
        {
            // Without this subscription, a change in a provider's update ability would not be
            // reflected until something else refreshed the condition.
            eventAggregator.GetEvent<EditorTranslationProviderStatusChangedEvent>().Subscribe(OnEditorTranslationProviderStatusChanged);
        }

        void OnEditorTranslationProviderStatusChanged(EditorTranslationProviderStatusChangedEvent e)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            // The null-conditional operator covers both a missing active document and a missing
            // provider. This check runs before base.GetValue, so either case returns false without
            // evaluating the base check.
            if (ActiveDocument?.EditorTranslationProvider == null)
            {
                return false;
            }

            if (base.GetValue() && ActiveDocument.EditorTranslationProvider.CanUpdate)
            {
                return true;
            }

            return false;
        }
    }
}
