using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
	/// <summary>
	/// Represents the current document selection.
	/// </summary>
	public class DocumentSelection
	{
        /// <summary>
        /// The two side selections get this instance as their owner, so they must be built after
        /// Document and View are set.
        /// </summary>
        internal DocumentSelection(ITranslatableDocument document, ISideBySideDocumentEditingView view)
        {
            Document = document;
            View = view;
            Source = new SourceSelection(this);
            Target = new TargetSelection(this);
            // The view keeps a reference to this object through this handler and nothing here ever
            // removes it, so the selection lives as long as the view.
            view.SelectionChanged += OnSelectionChanged;
        }

        /// <summary>
        /// Raised with the view as sender whenever the editor selection moves, through the Raise
        /// extension.
        /// </summary>
        public event System.EventHandler Changed;
        
		/// <summary>
		/// Gets the source selection.
		/// </summary>
		/// <value>
		/// The source selection.
		/// </value>
		public SourceSelection Source { get; }

        /// <summary>
        /// Gets the target selection.
        /// </summary>
        /// <value>
        /// The target selection.
        /// </value>
        public TargetSelection Target { get; }

        /// <summary>
        /// Gets the current <see cref="AbstractContentSelection"/> selection, if any.
        /// </summary>
        /// <value>
        /// The current <see cref="AbstractContentSelection"/> selection.
        /// </value>
        public AbstractContentSelection Current { get; internal set; }

        /// <summary>
        /// Returns whether the current selection can be cut.
        /// </summary>
        /// <returns>true if the current selection can be cut, otherwise false.</returns>
        public bool CanCut()
        {
            // Each of these members forwards straight to the side-by-side view and works on
            // whatever is selected there now, not on Source or Target.
            return View.CanCut;
        }

        /// <summary>
        /// Cut the current selection.
        /// </summary>
        public void Cut()
        {
            View.Cut();
        }

        /// <summary>
        /// Returns whether the current selection can be copied.
        /// </summary>
        /// <returns></returns>
        public bool CanCopy()
        {
            return View.CanCopy;
        }

        /// <summary>
        /// Copy the current selection.
        /// </summary>
        public void Copy()
        {
            View.Copy();
        }

        /// <summary>
        /// Returns whether the current selection can be pasted.
        /// </summary>
        /// <returns></returns>
        public bool CanPaste()
        {
            return View.CanPaste;
        }

        /// <summary>
        ///  Paste the current selection.
        /// </summary>
        public void Paste()
        {
            View.Paste();
        }

        /// <summary>
        /// Locks the current selection.
        /// </summary>
        public void Lock()
        {
            // Lock and Unlock act on the view's live selection; IsLocked reports that same
            // selection, so it can change between calls as the user moves.
            View.LockSelection();
        }

        /// <summary>
        /// Unlocks the current selection.
        /// </summary>
        public void Unlock()
        {
            View.UnlockSelection();
        }

        /// <summary>
        /// Returns whether or not the current selection is locked.
        /// </summary>
        /// <returns></returns>
        public bool IsLocked()
        {
            return View.IsSelectionLocked();
        }

        internal ITranslatableDocument Document { get; private set; }
        internal ISideBySideDocumentEditingView View { get; private set; }

        /// <summary>
        /// The view's own delegate type is adapted to a plain EventHandler here, so subscribers see
        /// the view only as the sender object.
        /// </summary>
        private void OnSelectionChanged(IDocumentEditingView view)
        {
            Changed.Raise(view);
        }
    }
}
