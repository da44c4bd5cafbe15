using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Provides access to a comment associated with a document.
	/// </summary>
	public interface IDocumentComment
	{
		/// <summary>
		/// Gets a flag indicating whether the corresponding comment part is contained in a source node.
		/// </summary>
		bool IsSource { get; }

		/// <summary>
		/// Gets the <see cref="CommentScope"/> of this comment.
		/// </summary>
		CommentScope Scope { get; }

		/// <summary>
		/// Gets the comment id.
		/// </summary>
		int Id { get; }

		/// <summary>
		/// Gets the comment severity.
		/// </summary>
		Severity Severity { get; }


		/// <summary>
		/// Gets the comment author.
		/// </summary>
		string Author { get; }

		/// <summary>
		/// Gets the comment creation date.
		/// </summary>
		DateTime CreationDate { get; }

		/// <summary>
		/// Gets the comment version number.
		/// </summary>
		string Version { get; }

		/// <summary>
		/// Gets the comment text.
		/// </summary>
		string Text { get; }

		/// <summary>
		/// Gets the name of the document containing this IDocumentComment.
		/// </summary>
		string DocumentName { get; }

		/// <summary>
		/// Gets or sets the document containing this comment.
		/// </summary>
		ITranslatableDocument Document { get; set; }

		/// <summary>
		/// Gets the first node of this comment.
		/// </summary>
		IAbstractContainerNode Node { get; }

		/// <summary>
		/// Gets the number of versions of this comment.
		/// </summary>
		int VersionCount { get; }

		/// <summary>
		/// Gets the id of the segment this comment belongs to.
		/// </summary>
		SegmentId SegmentId { get; }

		/// <summary>
		/// Gets or sets the row index.
		/// </summary>
		int RowIndex { get; set; }

		/// <summary>
		/// Gets or sets the editor.
		/// </summary>
		IFrameworkEditControl Editor { get; set; }

		/// <summary>
		/// Reports whether this comment has the given severity level.
		/// </summary>
		bool HasSeverity(Severity level);

		/// <summary>
		/// Gets the comment version severity.
		/// </summary>
		/// <param name="index">An index of the version.</param>
		/// <returns>The severity.</returns>
		Severity GetVersionSeverity(int index);

		/// <summary>
		/// Gets the comment version number.
		/// </summary>
		/// <param name="index">An index of the version.</param>
		/// <returns>The version number.</returns>
		string GetVersionVersion(int index);

		/// <summary>
		/// Gets the comment version author.
		/// </summary>
		/// <param name="index">An index of the version.</param>
		/// <returns>The author.</returns>
		string GetVersionAuthor(int index);

		/// <summary>
		/// Gets the comment version text.
		/// </summary>
		/// <param name="index">An index of the version.</param>
		/// <returns>The text.</returns>
		string GetVersionText(int index);

		/// <summary>
		/// Gets the comment version creation date.
		/// </summary>
		/// <param name="index">An index of the version.</param>
		/// <returns>The creation date.</returns>
		DateTime GetVersionCreationDate(int index);

		/// <summary>
		/// Adds another node to this comment; a comment whose range spans several paragraphs or
		/// segments can sit on more than one node, and Node returns the first.
		/// </summary>
		void AddNode(IAbstractContainerNode node);

		/// <summary>
		/// Returns every node this comment sits on, with the first one being the one Node returns.
		/// </summary>
		List<IAbstractContainerNode> GetNodes();

		/// <summary>
		/// Reports whether this comment is locked against changes.
		/// </summary>
		bool IsLocked();

		/// <summary>
		/// Returns the text used to show the segment this comment belongs to.
		/// </summary>
		string GetSegmentDisplayString();
	}
}
