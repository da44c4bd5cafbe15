using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using System;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions
{
    /// <summary>
    /// Condition which is true when there is a TM/MT search result in the TM window.
    /// </summary>
    internal class ActiveSegmentTMSearchCondition : ActiveSegmentNotLockedCondition, IActiveSegmentTMSearchCondition
    {
        private ITranslationMemoryWindow _tmWindow;
        /// <summary>
        /// Set when the TM window reports a new search result and cleared on every segment change,
        /// so a result left over from the previous segment does not count.
        /// </summary>
        private bool _isTMWindowUpdated;

        public ActiveSegmentTMSearchCondition(IEditorService editorService)
            : base(editorService)
        {
        }

        private void TranslationMemoryWindow_CurrentSearchResultChanged(object sender, EventArgs e)
        {
            _isTMWindowUpdated = true;
            UpdateValue();
        }

        /// <summary>
        /// Event handler which is called when the active document changes.
        /// </summary>
        protected override void OnActiveDocumentChanged(ITranslatableDocument oldActiveDocument,
            ITranslatableDocument newActiveDocument)
        {
            base.OnActiveDocumentChanged(oldActiveDocument, newActiveDocument);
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

        /// <summary>
        /// An event handler which is called when the active segment changes
        /// </summary>
        protected override void OnActiveSegmentChanged()
        {
            base.OnActiveSegmentChanged();
            // Clearing the flag after the base handler keeps the value false until the TM window
            // reports a result for the new segment.
            _isTMWindowUpdated = false;
        }

        /// <summary>
        /// Get the value of the condition.  The condition is true when there is a search result in the TM window.
        /// </summary>
        protected override bool GetValue()
        {
            // All three must hold. A non-null result alone is not enough unless it arrived after
            // the current segment became active.
            return base.GetValue() && _isTMWindowUpdated && EditorService.TranslationMemoryWindow.CurrentSearchResult != null;
        }
    }

}
