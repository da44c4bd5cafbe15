using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TQA
{
	/// <summary>
	/// Handles selection and refreshing of TQAs in both the document content and the TQA viewpart.
	/// </summary>
	interface ITQATracker
	{
		/// <summary>
		/// Raised when SelectedRevisions changes.
		/// </summary>
		event EventHandler SelectionChanged;
		event EventHandler OnNotifyViewpartUpdate;
		event EventHandler OnNotifyStatusUpdate;

		IList<IDocumentRevision> SelectedRevisions { get; set; }

		bool HasTQA { get; }

		void NotifyViewPartUpdate();

		/// <summary>
		/// hasTQAs tells listeners whether any TQA entries are present.
		/// </summary>
		void NotifyStatusUpdate(bool hasTQAs);

		/// <summary>
		/// When true only the active document's TQAs are listed, else those of every open document.
		/// </summary>
		bool ShowActiveDocumentOnly { get; set; }

		/// <summary>
		/// The TQAs listed: the active document's, or those of every open document.
		/// </summary>
		IList<IDocumentRevision> GetTQAs();
	}
}
