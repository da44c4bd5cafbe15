using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
	/// <summary>
	/// Comments of the active document plus the current selection.
	/// </summary>
	public interface ICommentsRepository
	{
		event EventHandler RepositoryContentChanged;
		/// <summary>
		/// Raised when SelectedComments is assigned.
		/// </summary>
		event EventHandler SelectedCommentsChanged;

		IEnumerable<IDocumentComment> SelectedComments { get; set; }

		ITranslatableDocument ActiveDocument { get; }

		IEnumerable<IDocumentComment> GetComments();
    }
}
