using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
	/// <summary>
	/// Comments of the active document (or of every open document) plus the current selection.
	/// </summary>
	public interface ICommentsRepository
	{
		event EventHandler RepositoryContentChanged;
		/// <summary>
		/// Raised when SelectedComments is assigned.
		/// </summary>
		event EventHandler SelectedCommentsChanged;

		/// <summary>
		/// Raised when SelectedComments is assigned, for the commands on the one selected comment.
		/// </summary>
		event EventHandler SelectedCommentChanged;

		IEnumerable<IDocumentComment> SelectedComments { get; set; }

		/// <summary>
		/// The first of the selected comments, or null.
		/// </summary>
		IDocumentComment SelectedComment { get; }

		ITranslatableDocument ActiveDocument { get; }

		/// <summary>
		/// The comments the filters let through: those of the active document (or of every open document when
		/// ActiveDocumentOnly is off) of the severities shown.
		/// </summary>
		IEnumerable<IDocumentComment> GetComments();

		bool HasActiveFilter(CommentFilter filter);

		/// <summary>
		/// Turns the filter on or off; the comments are listed again.
		/// </summary>
		void ToggleFilter(CommentFilter filter, bool active);
    }
}
