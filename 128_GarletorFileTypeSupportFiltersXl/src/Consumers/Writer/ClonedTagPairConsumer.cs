/*
 * Writes tag pairs that share one metadata "Id" with other tag pairs (cloned tag pairs) into XLIFF
 * 2 output, so that several copies together produce one opening element and one closing element.
 * The abstract base lowers a per-Id count held in the shared cloned-tag-pairs context. It then
 * asks the context whether this copy is the first one, the last one, or one in between. The answer
 * decides whether a start element is emitted before the children, an end element after them, or
 * only the children. The two subclasses pick their tag pairs by the "XliffElement" metadata and
 * build marked span or spanning code elements into the unit builder context.
 */
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
	/// <summary>
	/// Receives tag pair markup messages. Subclasses decide which pairs count as cloned and supply
	/// the start and end element builders.
	/// </summary>
	internal abstract class ClonedTagPairConsumer : Consumer<AbstractMarkupDataMessage<ITagPair>>
	{
		private readonly IMarkupDataEventsPublisher _markupDataEventsPublisher;
		private readonly IClonedTagPairsContext _clonedTagPairsContext;

		protected ClonedTagPairConsumer(IMarkupDataEventsPublisher markupDataEventsPublisher,
			IClonedTagPairsContext clonedTagPairsContext)
		{
			_markupDataEventsPublisher = markupDataEventsPublisher;
			_clonedTagPairsContext = clonedTagPairsContext;
		}

		protected override void Consume(AbstractMarkupDataMessage<ITagPair> message)
		{
			ITagPair tagPair = message.Element;
			// All copies of one cloned pair carry the same "Id", which keys the shared count.
			string tagPairId = tagPair.TagProperties.GetMetaData("Id");

			// The count is lowered before the first/last checks, so those checks already see this
			// copy counted off.
			_clonedTagPairsContext.DecrementClonedTagPairCount(tagPairId);

			// The start element is added before the children are visited, so the children's
			// content follows the opening element in the unit container.
			if(_clonedTagPairsContext.IsFirstClonedTagPair(tagPairId))
			{
				ProcessTagPairAsStartElement(tagPair.TagProperties);
				_markupDataEventsPublisher.VisitChildren(tagPair);
			}
			else if(_clonedTagPairsContext.IsLastClonedTagPair(tagPairId))
			{
				// For the closing copy, the children go first and the end element follows them.
				_markupDataEventsPublisher.VisitChildren(tagPair);
				ProcessTagPairAsEndElement(tagPair.TagProperties);
			}
			else
			{
				// Middle copies add only their content, so the output still holds a single
				// start/end pair around all copies.
				_markupDataEventsPublisher.VisitChildren(tagPair);
			}
		}

		protected abstract void ProcessTagPairAsStartElement(Framework.NativeApi.IMetaDataContainer metaDataContainer);
		protected abstract void ProcessTagPairAsEndElement(Framework.NativeApi.IMetaDataContainer metaDataContainer);
	}

	internal class ClonedTagPairMarkedSpanConsumer : ClonedTagPairConsumer
	{
		private readonly IXliffElementBuilder _xliffElementBuilder;
		private readonly IUnitBuilderContext _unitBuilderContext;
		/// <summary>
		/// The base class keeps its context reference private, so this class holds its own
		/// reference to the same instance.
		/// </summary>
		private readonly IClonedTagPairsContext _clonedTagPairsContext;
		private readonly IInheritedXliffAttributesService _inheritedXliffAttributesService;

		public ClonedTagPairMarkedSpanConsumer(IMarkupDataEventsPublisher markupDataEventsPublisher,
			IXliffElementBuilder xliffElementBuilder, IUnitBuilderContext unitBuilderContext,
			IClonedTagPairsContext clonedTagPairsContext,
			IInheritedXliffAttributesService inheritedXliffAttributesService)
			: base(markupDataEventsPublisher, clonedTagPairsContext)
		{
			_xliffElementBuilder = xliffElementBuilder;
			_unitBuilderContext = unitBuilderContext;
			_clonedTagPairsContext = clonedTagPairsContext;
			_inheritedXliffAttributesService = inheritedXliffAttributesService;
		}

		/// <summary>
		/// Only accepts tag pairs marked "MarkedSpan" that the context also reports as cloned;
		/// every other tag pair is left alone by this consumer.
		/// </summary>
		protected override bool CanConsume(AbstractMarkupDataMessage<ITagPair> message)
		{
			bool isMarkedSpan = message.Element.TagProperties.GetMetaData("XliffElement") == "MarkedSpan";
			return isMarkedSpan && _clonedTagPairsContext.IsClonedTagPair(message.Element.TagProperties);
		}

		protected override void ProcessTagPairAsStartElement(Framework.NativeApi.IMetaDataContainer metaDataContainer)
		{
			// The start element is built and added to the container first; the translate attribute
			// is then updated on it from the same metadata.
			MarkedSpanStart markedSpanStart = _xliffElementBuilder.BuildMarkedSpanStart(metaDataContainer);
			_unitBuilderContext.AddToContainer(markedSpanStart);
			_inheritedXliffAttributesService.UpdateTranslateAttribute(markedSpanStart, metaDataContainer);
		}

		protected override void ProcessTagPairAsEndElement(Framework.NativeApi.IMetaDataContainer metaDataContainer)
		{
			// The end element gets no translate update, unlike the start element.
			MarkedSpanEnd markedSpanEnd = _xliffElementBuilder.BuildMarkedSpanEnd(metaDataContainer, true);
			_unitBuilderContext.AddToContainer(markedSpanEnd);
		}
	}

	internal class ClonedTagPairSpanningCodeConsumer : ClonedTagPairConsumer
	{
		private readonly IXliffElementBuilder _xliffElementBuilder;
		private readonly IUnitBuilderContext _unitBuilderContext;
		private readonly IClonedTagPairsContext _clonedTagPairsContext;
		private readonly IInheritedXliffAttributesService _inheritedXliffAttributesService;

		public ClonedTagPairSpanningCodeConsumer(IMarkupDataEventsPublisher markupDataEventsPublisher,
			IXliffElementBuilder xliffElementBuilder, IUnitBuilderContext unitBuilderContext,
			IClonedTagPairsContext clonedTagPairsContext,
			IInheritedXliffAttributesService inheritedXliffAttributesService)
			: base(markupDataEventsPublisher, clonedTagPairsContext)
		{
			_xliffElementBuilder = xliffElementBuilder;
			_unitBuilderContext = unitBuilderContext;
			_clonedTagPairsContext = clonedTagPairsContext;
			_inheritedXliffAttributesService = inheritedXliffAttributesService;
		}

		protected override bool CanConsume(AbstractMarkupDataMessage<ITagPair> message)
		{
			// Only accepts tag pairs marked "SpanningCode" that the context reports as cloned.
			bool isSpanningCode = message.Element.TagProperties.GetMetaData("XliffElement") == "SpanningCode";
			return isSpanningCode && _clonedTagPairsContext.IsClonedTagPair(message.Element.TagProperties);
		}

		protected override void ProcessTagPairAsStartElement(
			Framework.NativeApi.IMetaDataContainer metaDataContainer)
		{
			SpanningCodeStart spanningCodeStart = _xliffElementBuilder.BuildSpanningCodeStart(metaDataContainer);
			_unitBuilderContext.AddToContainer(spanningCodeStart);
			// Directionality is updated on both the start element and the end element, unlike
			// marked spans, which update only the start.
			_inheritedXliffAttributesService.UpdateDirectionalityAttribute(spanningCodeStart, metaDataContainer);
		}

		protected override void ProcessTagPairAsEndElement(
			Framework.NativeApi.IMetaDataContainer metaDataContainer)
		{
			SpanningCodeEnd spanningCodeEnd = _xliffElementBuilder.BuildSpanningCodeEnd(metaDataContainer, true);
			_unitBuilderContext.AddToContainer(spanningCodeEnd);
			_inheritedXliffAttributesService.UpdateDirectionalityAttribute(spanningCodeEnd, metaDataContainer);
		}
	}
}
