/*
 * Turns a marked span end marker into a placeholder and appends it to the current container of the
 * paragraph unit builder. The tag content comes from the element's start reference. The same
 * string is used as the placeholder's display text. The element's attributes are then copied into
 * the placeholder's properties as metadata.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
	/// <summary>
	/// The end of a marked span written as two markers (em) becomes a placeholder.
	/// </summary>
	internal class MarkedSpanEndConsumer : Consumer<XliffElementMessage<MarkedSpanEnd>>
	{
		private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly IXliffElementAttributesService _xliffElementAttributesService;
		private readonly ITagContentBuilderService _tagContentBuilderService;

		public MarkedSpanEndConsumer(IParagraphUnitBuilderContext paragraphUnitBuilderContext, IGarletorFrameworkService garletorFrameworkService,
			IXliffElementAttributesService xliffElementAttributesService, ITagContentBuilderService tagContentBuilderService)
		{
			_paragraphUnitBuilderContext = paragraphUnitBuilderContext;
			_garletorFrameworkService = garletorFrameworkService;
			_xliffElementAttributesService = xliffElementAttributesService;
			_tagContentBuilderService = tagContentBuilderService;
		}

		protected override void Consume(XliffElementMessage<MarkedSpanEnd> message)
		{
			var markedSpanEnd = message.XliffElement;
			// Builds an empty "em" tag whose "startRef" attribute holds the end marker's start
			// reference. That reference ties this placeholder to the sm placeholder it closes.
			var tagContent = _tagContentBuilderService.BuildSimpleEmptyTagContent("em", markedSpanEnd.StartReference, "startRef");
			var placeholder = _garletorFrameworkService.CreatePlaceholder(tagContent);
			placeholder.Properties.DisplayText = tagContent;
			// Done after the display text is set, and written into the same properties object that
			// the new placeholder carries.
			_xliffElementAttributesService.SetMarkedSpanEndAttributesToMetaDataContainer(markedSpanEnd, placeholder.Properties);
			// The placeholder lands in whatever container is current: a side of the paragraph, a
			// segment, or a nested container. Earlier switches in the context decide which.
			_paragraphUnitBuilderContext.AddToCurrentContainer(placeholder);
		}
	}
}
