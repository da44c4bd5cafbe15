/*
 * Attaches the text of notes inside a trans-unit to the segment markup being built, outside group
 * or header handling. Author, severity and the annotates target are read from the enclosing note
 * element. A note marked for the target is moved to the source when the unit's target is empty.
 * CanConsume requires an active trans-unit, a text node and the trans-unit/note scope, in that
 * order.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
	internal class NoteElementForTransUnitConsumer : IConsume<XmlNodeParsed>
	{
		private readonly ParserProcessingContext _context;
		private readonly TranslationUnitContext _translationUnitContext;
		private readonly MarkupBuilder _builder;

		public NoteElementForTransUnitConsumer (ParserProcessingContext context, TranslationUnitContext translationUnitContext, MarkupBuilder builder)
		{
			_context = context;
			_builder = builder;
			_translationUnitContext = translationUnitContext;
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
			var annotatesOn = Annotates(noteNode);

			// Unlike the header and group consumers, the comment goes straight to the comment
			// builder instead of a collection on the context.
			_builder.CommentBuilder.AddComment(text, author, severity, annotatesOn);
		}

		/// <summary>
		/// For example, annotates="target" with an empty target returns "source"; "source",
		/// "general" or any other value passes through unchanged.
		/// </summary>
		private string Annotates (XmlNodeParsed message)
		{
			var annotatesValue = new AttributeFinder(message).Value("annotates");
			
			//special case: if target is empty and annotates="target" then attach comment to source
			if (annotatesValue == "target" && _translationUnitContext.IsTargetEmpty)
			{
				annotatesValue = "source";
			}

			return annotatesValue;
		}

		private Severity? Severity (XmlNodeParsed message)
		{
			var mapping = new XliffPriorityAttributeToStudioSeverityMapping(message);
			return mapping.Value();
		}

		private string Author(XmlNodeParsed message)
		{
			return new AttributeFinder(message).Value("from");
		}
		
		private bool CanConsume (XmlNodeParsed message)
		{
			if (!_context.IsProcessingTransUnit)
			{
				return false;
			}

			if (message.NodeType != XmlNodeType.Text)
			{
				return false;
			}

			return _context.IsInScope(new[] { "trans-unit", "note" });
		}
	}
}
