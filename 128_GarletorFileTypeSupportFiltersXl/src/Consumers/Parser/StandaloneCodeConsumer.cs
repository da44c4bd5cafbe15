/*
 * Turns a standalone code element into a placeholder appended to the builder's current container.
 * The tag content is built from the whole element. The display text comes from DisplayText's
 * ordered fallback, and the element's attributes become metadata on the placeholder's properties.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
	/// <summary>
	/// A standalone code (ph) becomes a placeholder showing its display text, else the original data
	/// it refers to, else its tag; its attributes are kept as metadata.
	/// </summary>
	internal class StandaloneCodeConsumer : Consumer<XliffElementMessage<StandaloneCode>>
	{
		private readonly ISelectNavigableContext _selectNavigableContext;
		private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly IXliffElementAttributesService _xliffElementAttributesService;
		private readonly ITagContentBuilderService _tagContentBuilderService;

		public StandaloneCodeConsumer(ISelectNavigableContext selectNavigableContext, IParagraphUnitBuilderContext paragraphUnitBuilderContext, IGarletorFrameworkService garletorFrameworkService,
			IXliffElementAttributesService xliffElementAttributesService, ITagContentBuilderService tagContentBuilderService)
		{
			_selectNavigableContext = selectNavigableContext;
			_paragraphUnitBuilderContext = paragraphUnitBuilderContext;
			_garletorFrameworkService = garletorFrameworkService;
			_xliffElementAttributesService = xliffElementAttributesService;
			_tagContentBuilderService = tagContentBuilderService;
		}

		protected override void Consume(XliffElementMessage<StandaloneCode> message)
		{
			var standaloneCode = message.XliffElement;
			// The tag content is always built from the full element, whatever text ends up
			// displayed.
			var placeholder = _garletorFrameworkService.CreatePlaceholder(_tagContentBuilderService.BuildStandaloneCodeTagContent(standaloneCode));
			placeholder.Properties.DisplayText = DisplayText(standaloneCode);
			_xliffElementAttributesService.SetStandaloneCodeAttributesToMetaDataContainer(standaloneCode, placeholder.Properties);
			_paragraphUnitBuilderContext.AddToCurrentContainer(placeholder);
		}

		/// <summary>
		/// Picks the first usable display source in order: the element's display text, then the
		/// original data text found through its data reference, then an empty "ph" tag with its id.
		/// </summary>
		private string DisplayText(StandaloneCode standaloneCode)
		{
			// Null and empty are treated alike, so an empty disp attribute does not suppress the
			// fallbacks.
			if (!string.IsNullOrEmpty(standaloneCode.DisplayText))
			{
				return standaloneCode.DisplayText;
			}

			if (!string.IsNullOrEmpty(standaloneCode.DataReference))
			{
				// Looks up the referenced original data through the select-navigable context.
				return _selectNavigableContext.GetDataText(standaloneCode.DataReference);
			}

			// Last resort when the element has neither display text nor a data reference.
			return _tagContentBuilderService.BuildSimpleEmptyTagContent("ph", standaloneCode.Id);
		}
	}
}
