/*
 * Comment operations: add a comment to a document, edit or delete one comment, delete every
 * comment in a document, and report whether show-original is enabled.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
	interface ICommentOperationExecuter
	{
		void AddComment(ITranslatableDocument document);

		void EditComment(IDocumentComment comment);

		void DeleteComment(IDocumentComment comment);

		void DeleteAllComments(ITranslatableDocument document);

		bool IsShowOriginalEnabled();
	}
}
