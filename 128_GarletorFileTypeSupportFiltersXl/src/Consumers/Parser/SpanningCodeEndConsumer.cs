/*
 * Turns a spanning code end element into a placeholder and adds it to the current container of the
 * paragraph unit builder. The placeholder's tag content is built from the full element. The text
 * it shows is picked from the first available of three sources, and the element's attributes are
 * stored as metadata.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
	/// <summary>
	/// The end of a spanning code written as two codes (ec) becomes a placeholder.
	/// </summary>
	internal class SpanningCodeEndConsumer : Consumer<XliffElementMessage<SpanningCodeEnd>>
	{
		private readonly ISelectNavigableContext _selectNavigableContext;
		private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly IXliffElementAttributesService _xliffElementAttributesService;
		private readonly ITagContentBuilderService _tagContentBuilderService;

		public SpanningCodeEndConsumer(ISelectNavigableContext selectNavigableContext, IParagraphUnitBuilderContext paragraphUnitBuilderContext, IGarletorFrameworkService garletorFrameworkService,
			IXliffElementAttributesService xliffElementAttributesService, ITagContentBuilderService tagContentBuilderService)
		{
			_selectNavigableContext = selectNavigableContext;
			_paragraphUnitBuilderContext = paragraphUnitBuilderContext;
			_garletorFrameworkService = garletorFrameworkService;
			_xliffElementAttributesService = xliffElementAttributesService;
			_tagContentBuilderService = tagContentBuilderService;
		}

		protected override void Consume(XliffElementMessage<SpanningCodeEnd> message)
		{
			var spanningCodeEnd = message.XliffElement;
			var placeholder = _garletorFrameworkService.CreatePlaceholder(_tagContentBuilderService.BuildSpanningCodeEndTagContent(spanningCodeEnd));
			// Display text comes from the element's own display text first. If that is null or
			// empty, it uses the text of the original data that DataReference points at through
			// the select-navigable context. Otherwise it falls back to a simple ec tag.
			placeholder.Properties.DisplayText = !string.IsNullOrEmpty(spanningCodeEnd.DisplayText) ? spanningCodeEnd.DisplayText
				: !string.IsNullOrEmpty(spanningCodeEnd.DataReference) ? _selectNavigableContext.GetDataText(spanningCodeEnd.DataReference)
				: _tagContentBuilderService.BuildSimpleSpanningCodeEndTagContent(spanningCodeEnd.Isolated ? spanningCodeEnd.Id : spanningCodeEnd.StartReference, spanningCodeEnd.Isolated);
			_xliffElementAttributesService.SetSpanningCodeEndAttributesToMetaDataContainer(spanningCodeEnd, placeholder.Properties);
			_paragraphUnitBuilderContext.AddToCurrentContainer(placeholder);
		}
	}
}
