/*
 * Turns a spanning code start element into a placeholder and appends it to the builder's current
 * container. The full element is used to build the tag content. The display text is chosen in
 * order from the element's display text, the original data it references, or a bare sc tag with
 * its id. The attributes are then stored on the placeholder as metadata.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
	/// <summary>
	/// The start of a spanning code written as two codes (sc) becomes a placeholder; its end (ec)
	/// becomes another.
	/// </summary>
	internal class SpanningCodeStartConsumer : Consumer<XliffElementMessage<SpanningCodeStart>>
	{
		private readonly ISelectNavigableContext _selectNavigableContext;
		private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly IXliffElementAttributesService _xliffElementAttributesService;
		private readonly ITagContentBuilderService _tagContentBuilderService;

		public SpanningCodeStartConsumer(ISelectNavigableContext selectNavigableContext, IParagraphUnitBuilderContext paragraphUnitBuilderContext, IGarletorFrameworkService garletorFrameworkService,
			IXliffElementAttributesService xliffElementAttributesService, ITagContentBuilderService tagContentBuilderService)
		{
			_selectNavigableContext = selectNavigableContext;
			_paragraphUnitBuilderContext = paragraphUnitBuilderContext;
			_garletorFrameworkService = garletorFrameworkService;
			_xliffElementAttributesService = xliffElementAttributesService;
			_tagContentBuilderService = tagContentBuilderService;
		}

		protected override void Consume(XliffElementMessage<SpanningCodeStart> message)
		{
			var spanningCodeStart = message.XliffElement;
			// The tag content is built from the whole element, independently of the display text
			// chosen below.
			var placeholder = _garletorFrameworkService.CreatePlaceholder(_tagContentBuilderService.BuildSpanningCodeStartTagContent(spanningCodeStart));
			// Empty strings fall through just like null ones. So disp="" with a dataRef still
			// shows the referenced data text.
			placeholder.Properties.DisplayText = !string.IsNullOrEmpty(spanningCodeStart.DisplayText) ? spanningCodeStart.DisplayText
				: !string.IsNullOrEmpty(spanningCodeStart.DataReference) ? _selectNavigableContext.GetDataText(spanningCodeStart.DataReference)
				: _tagContentBuilderService.BuildSimpleEmptyTagContent("sc", spanningCodeStart.Id);
			_xliffElementAttributesService.SetSpanningCodeStartAttributesToMetaDataContainer(spanningCodeStart, placeholder.Properties);
			// Only the start is added here; its matching ec arrives as a separate element and
			// becomes its own placeholder.
			_paragraphUnitBuilderContext.AddToCurrentContainer(placeholder);
		}
	}
}
