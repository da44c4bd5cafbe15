using Garletor.Desktop.Platform;
using Garletor.DesktopEditor.EditorApi;
using System;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Provides properties, methods, and events common to translation document editing views.
	/// </summary>
	public interface IDocumentEditingView
	{
		/// <summary>
		/// Occurs when the selection changes in the editor.
		/// </summary>
		event DocumentEditingViewEventHandler SelectionChanged;

		/// <summary>
		/// Occurs when the document is scrolled to a new location.
		/// </summary>
		event DocumentEditingViewEventHandler ActiveOutlineNodeChanged;

		/// <summary>
		/// Raised when the focused grid row is changed.
		/// </summary>
		event EventHandler<RowChangedEventArgs> SelectedRowChanged;

		/// <summary>
		/// Raised when all selected grid rows have been cleared (there is no active selected row). 
		/// </summary>
		event EventHandler<EventArgs> AllSelectedRowsCleared;

		/// <summary>
		/// Gets whether the current selection can be cut.
		/// </summary>
		bool CanCut { get; }

		/// <summary>
		/// Gets whether the current selection can be copied.
		/// </summary>
		bool CanCopy { get; }

		/// <summary>
		/// Gets whether content can be pasted.
		/// </summary>
		bool CanPaste { get; }

		/// <summary>
		/// Cuts the current selection.
		/// </summary>
		void Cut();

		/// <summary>
		/// Copies the current selection.
		/// </summary>
		void Copy();

		/// <summary>
		/// Pastes content at the current position.
		/// </summary>
		void Paste();

		/// <summary>
		/// Returns the active <see cref="IDocumentOutlineNode"/> in the current view.
		/// </summary>
		IDocumentOutlineNode ActiveOutlineNode { get; }
	}

}
