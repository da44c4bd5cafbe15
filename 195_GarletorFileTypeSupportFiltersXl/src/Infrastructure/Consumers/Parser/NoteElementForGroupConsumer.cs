/*
 * Turns the text of notes inside a group into comments added to the context's group comments.
 * Author and severity come from the note element's "from" attribute and priority mapping, which
 * are read from the enclosing scope and not from the text node. The comment is created with an
 * empty annotates value.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
	internal class NoteElementForGroupConsumer : IConsume<XmlNodeParsed>
	{
		private readonly ParserProcessingContext _context;
		private readonly MarkupBuilder _markupBuilder;

		public NoteElementForGroupConsumer (ParserProcessingContext context, MarkupBuilder markupBuilder)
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

			var noteNode = _context.PreviousScope("note");
			var text = message.Value;
			var author = Author(noteNode);
			var severity = Severity(noteNode);
			var comment = _markupBuilder.CommentBuilder.CreateComment(text, author, severity, "");
			// GroupComments is used without a null check, unlike the file header's comments, which
			// are created on first use.
			_context.GroupComments.Add(comment);
		}

		private bool CanConsume (XmlNodeParsed message)
		{
			// Scope is checked before node type, so any node outside group/note is rejected
			// whatever its type.
			if (!_context.IsInScope(new[] { "group", "note" }))
			{
				return false;
			}
			
			if (message.NodeType != XmlNodeType.Text)
			{
				return false;
			}

			return true;
		}

		private Severity? Severity (XmlNodeParsed message)
		{
			var mapping = new XliffPriorityAttributeToStudioSeverityMapping(message);
			return mapping.Value();
		}

		private string Author (XmlNodeParsed message)
		{
			return new AttributeFinder(message).Value("from");
		}
	}
}
