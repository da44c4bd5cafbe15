using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff2.Constants;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
	/// <summary>
	/// Writes a comment marker as a marked span of type comment around its content: one read from
	/// the file as it was, keeping the note it references; a new one with the comment as its value
	/// and a custom id that follows those of the unit.
	/// </summary>
	internal class CommentMarkerConsumer : Consumer<AbstractMarkupDataMessage<ICommentMarker>>
	{
		private readonly IMarkupDataEventsPublisher _markupDataEventsPublisher;
		private readonly IXliffElementBuilder _xliffElementBuilder;
		private readonly IUnitBuilderContext _unitBuilderContext;
		private readonly IUnitNotesContext _unitNotesContext;
		private readonly ICustomIdWriterContext _customIdWriterContext;

		public CommentMarkerConsumer(IMarkupDataEventsPublisher markupDataEventsPublisher, IXliffElementBuilder xliffElementBuilder, IUnitBuilderContext unitBuilderContext,
			IUnitNotesContext unitNotesContext, ICustomIdWriterContext customIdWriterContext)
		{
			_markupDataEventsPublisher = markupDataEventsPublisher;
			_xliffElementBuilder = xliffElementBuilder;
			_unitBuilderContext = unitBuilderContext;
			_unitNotesContext = unitNotesContext;
			_customIdWriterContext = customIdWriterContext;
		}

		protected override void Consume(AbstractMarkupDataMessage<ICommentMarker> message)
		{
			var commentMarker = message.Element;
			var comment = commentMarker.Comments?.Comments.FirstOrDefault();
			var markedSpan = comment != null && comment.GetMetaData("XliffElement") == "MarkedSpan"
				? _xliffElementBuilder.BuildMarkedSpan(comment)
				: new MarkedSpan(XliffConstants.CustomMarkedSpanCommentPrefix + _customIdWriterContext.GetNextIndexForCustomElement("LastCustomMarkedSpanCommentIndex")) { Type = "comment" };

			if (markedSpan.Reference != null)
			{
				_unitNotesContext.AddNoteReference(markedSpan.GetReferencedNoteId());
			}
			else if (comment != null)
			{
				markedSpan.Value = comment.Text;
			}

			_unitBuilderContext.AddAndSwitchCurrentContainer(markedSpan);
			_markupDataEventsPublisher.VisitChildren(commentMarker);
			_unitBuilderContext.RestorePreviousContainer();
		}
	}
}
