/*
 * Gathers note text from the file header into file-level comment properties. Each text node under
 * file/header/note becomes a comment. The comment's author comes from the note's "from" attribute
 * and its severity from the note's priority mapping. The comment properties are created on the
 * first such note and kept on the shared context.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
	internal class NoteElementForFileHeaderConsumer : IConsume<XmlNodeParsed>
	{
		private readonly ParserProcessingContext _context;
		private readonly MarkupBuilder _markupBuilder;

		public NoteElementForFileHeaderConsumer (ParserProcessingContext context, MarkupBuilder markupBuilder)
		{
			_context = context;
			_markupBuilder = markupBuilder;
		}

		public void Consume (XmlNodeParsed message)
		{
			if (!CanConsume(message))
			{
				return;
			}

			// A text node has no attributes of its own, so author and severity are read from the
			// enclosing note element held in the context's scope.
			var noteNode = _context.PreviousScope("note");
			var comment = _markupBuilder.CommentBuilder.CreateComment(message.Value, Author(noteNode), Severity(noteNode), "");
			// The properties are created only when needed, so FileComments stays null when the
			// header has no notes.
			if (_context.FileComments == null)
			{
				_context.FileComments = _markupBuilder.CommentBuilder.CreateCommentProperties();
			}
			_context.FileComments.Add(comment);
		}

		private Severity? Severity (XmlNodeParsed message)
		{
			var mapping = new XliffPriorityAttributeToStudioSeverityMapping(message);
			return mapping.Value();
		}

		private string Author(XmlNodeParsed message)
		{
			return new AttributeFinder (message).Value ("from");
		}

		private bool CanConsume (XmlNodeParsed message)
		{
			// Only text content counts; the note's start and end elements and any whitespace nodes
			// are ignored.
			if (message.NodeType == XmlNodeType.Text && _context.IsInScope(new[] { "file", "header", "note" }))
			{
				return true;
			}

			return false;
		}
	}
}
