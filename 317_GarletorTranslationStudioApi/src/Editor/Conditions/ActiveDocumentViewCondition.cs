using System;

namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
    /// <summary>
    /// Extended condition applicable to commands when there is an active editor view.
    /// </summary>
    public class ActiveDocumentViewCondition : ActiveDocumentCondition, IActiveDocumentViewCondition
    {
        public ActiveDocumentViewCondition(IEditorService editorService)
            : base(editorService)
        {
            // A view already active when the condition is made is tracked from the start, like a
            // later one.
            _activeDocumentView = ActiveView;
            OnActiveDocumentViewChanged(null, _activeDocumentView);
        }

        /// <summary>
        /// This event is raised when the active editor view for the active document is changed. This includes changing documents.
        /// </summary>
        public event EventHandler ActiveDocumentViewChanged;

        /// <summary>
        /// Also requires the cached document, which is set only from the service, so both the live
        /// and cached views must agree.
        /// </summary>
        protected override bool GetValue()
        {
            return base.GetValue() && ActiveDocument != null;
        }

        /// <summary>
        /// Null when there is no translatable document or when its active view is not a
        /// side-by-side editing view.
        /// </summary>
        public ISideBySideDocumentEditingView ActiveView
        {
            get { return ActiveDocument?.ActiveView as ISideBySideDocumentEditingView; }
        }
        /// <summary>
        /// Keeps the previous view so the change hook can unhook handlers from it.
        /// </summary>
        private ISideBySideDocumentEditingView _activeDocumentView;

        protected override void OnActiveDocumentChanged(ITranslatableDocument oldActiveDocument, ITranslatableDocument newActiveDocument)
        {
            base.OnActiveDocumentChanged(oldActiveDocument, newActiveDocument);
            var oldActiveDocumentView = _activeDocumentView;
            // Recomputed on every document change, so switching documents also counts as a view
            // change.
            _activeDocumentView = ActiveDocument?.ActiveView as ISideBySideDocumentEditingView;
            OnActiveDocumentViewChanged(oldActiveDocumentView, _activeDocumentView);
        }

        protected virtual void OnActiveDocumentViewChanged(ISideBySideDocumentEditingView oldActiveDocumentView, ISideBySideDocumentEditingView newActiveDocumentView)
        {
            ActiveDocumentViewChanged?.Invoke(this, EventArgs.Empty);
        }
    }

}
