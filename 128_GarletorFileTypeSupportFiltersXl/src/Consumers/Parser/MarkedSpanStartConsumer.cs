/*
 * Turns a marked span start marker into a placeholder and appends it to the builder's current
 * container. The tag content is built from the whole element, which is separate from the text
 * shown to the user. Its attributes are stored as metadata on the placeholder.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
	/// <summary>
	/// The start of a marked span written as two markers (sm) becomes a placeholder showing its
	/// type, or its tag for an untyped one.
	/// </summary>
	internal class MarkedSpanStartConsumer : Consumer<XliffElementMessage<MarkedSpanStart>>
	{
		private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly IXliffElementAttributesService _xliffElementAttributesService;
		private readonly ITagContentBuilderService _tagContentBuilderService;

		public MarkedSpanStartConsumer(IParagraphUnitBuilderContext paragraphUnitBuilderContext, IGarletorFrameworkService garletorFrameworkService,
			IXliffElementAttributesService xliffElementAttributesService, ITagContentBuilderService tagContentBuilderService)
		{
			_paragraphUnitBuilderContext = paragraphUnitBuilderContext;
			_garletorFrameworkService = garletorFrameworkService;
			_xliffElementAttributesService = xliffElementAttributesService;
			_tagContentBuilderService = tagContentBuilderService;
		}

		protected override void Consume(XliffElementMessage<MarkedSpanStart> message)
		{
			var markedSpanStart = message.XliffElement;
			var placeholder = _garletorFrameworkService.CreatePlaceholder(_tagContentBuilderService.BuildMarkedSpanStartTagContent(markedSpanStart));
			// A missing type and the type "generic" count alike as untyped. Any other value, such
			// as "term", is shown as it stands.
			var isNotTyped = markedSpanStart.Type == null || markedSpanStart.Type == "generic";
			// Untyped markers show a simple empty "sm" tag carrying only their id, while typed
			// ones show just the type text. For example, Type "term" displays as "term".
			placeholder.Properties.DisplayText = isNotTyped ? _tagContentBuilderService.BuildSimpleEmptyTagContent("sm", markedSpanStart.Id) : markedSpanStart.Type;
			// Keeps the marker's attributes with the placeholder, separately from its display
			// text.
			_xliffElementAttributesService.SetMarkedSpanStartAttributesToMetaDataContainer(markedSpanStart, placeholder.Properties);
			_paragraphUnitBuilderContext.AddToCurrentContainer(placeholder);
		}
	}
}
