/*
 * Keeps a flag that is true only when a translation memory window exists, the base condition holds
 * for the active segment, and the window's current search result carries at least one metadata
 * entry. Each active-document change moves the event subscription to the window the editor service
 * now reports, and each change of current search result recomputes the flag through UpdateValue.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions
{
    using System;

    using Garletor.Desktop.Platform.Extensions;
    using Garletor.Desktop.Platform.Services;
    using Garletor.TranslationStudio.Api.Editor;
    using Garletor.TranslationStudio.Api.Editor.Commands;
    using Garletor.TranslationStudio.Api.Editor.Conditions;

    internal class ActiveSegmentHasFuzzyMatchRepairCondition : ActiveSegmentNotLockedCondition, IActiveSegmentHasFuzzyMatchRepairCondition
    {
        private ITranslationMemoryWindow _tmWindow;

        public ActiveSegmentHasFuzzyMatchRepairCondition(IEditorService editorService)
            : base(editorService)
        {
        }

        protected override void OnActiveDocumentChanged(ITranslatableDocument oldActiveDocument, ITranslatableDocument newActiveDocument)
        {
            base.OnActiveDocumentChanged(oldActiveDocument, newActiveDocument);

            // Detach from the window held so far before replacing it, so that a window no longer
            // held stops calling this condition.
            if (_tmWindow != null)
            {
                _tmWindow.CurrentSearchResultChanged -= TranslationMemoryWindow_CurrentSearchResultChanged;
            }

            _tmWindow = EditorService.TranslationMemoryWindow;

            if (_tmWindow != null)
            {
                _tmWindow.CurrentSearchResultChanged += TranslationMemoryWindow_CurrentSearchResultChanged;
            }
        }

        protected override bool GetValue()
        {
            // A missing window gives false here, before the base check runs.
            if (_tmWindow == null)
            {
                return false;
            }

            bool hasCurrentSearchResult = _tmWindow.CurrentSearchResult != null;
            // The && short-circuits, so CheckForOriginalForm only runs once the current search
            // result is known to be non-null.
            return (base.GetValue() && hasCurrentSearchResult && CheckForOriginalForm());
        }

        private void TranslationMemoryWindow_CurrentSearchResultChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        private bool CheckForOriginalForm()
        {
            // Null metadata and an empty collection both give false.
            return _tmWindow.CurrentSearchResult.MetaData != null && _tmWindow.CurrentSearchResult.MetaData.Count > 0;
        }
    }
}
