/*
 * Turns an inline content control met while parsing the document body into bilingual markup. The
 * form is chosen from the tag specification held in the content-control parser context. In
 * placeholder mode, everything collected so far in the current container moves into a new custom
 * sub-paragraph unit. The container then receives one placeholder that carries the control's inner
 * XML, and the sub-paragraph records that placeholder's tag id so the two can be matched up.
 * Otherwise a content-control tag pair is created and added to the container. Process relies on
 * the parser contexts already holding the current container, specification and inner XML for this
 * control.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls
{
	internal class InlineContentControlProcessingService : IContentControlProcessingService
	{
		private readonly DocxParserProcessingContext _docxParserContext;
		private readonly ContentControlParserContext _contentControlParserContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly ContentControlTagPairService _contentControlTagPairService;
		private readonly ContentControlPlaceholderService _contentControlPlaceholderService;
		private readonly ContextInformationService _contextInformationService;

		public InlineContentControlProcessingService(DocxParserProcessingContext docxParserContext, ContentControlParserContext contentControlParserContext,
			GarletorFrameworkService garletorFrameworkService, ContentControlTagPairService contentControlTagPairService, ContentControlPlaceholderService contentControlPlaceholderService,
			ContextInformationService contextInformationService)
		{
			_docxParserContext = docxParserContext;
			_contentControlParserContext = contentControlParserContext;
			_garletorFrameworkService = garletorFrameworkService;
			_contentControlTagPairService = contentControlTagPairService;
			_contentControlPlaceholderService = contentControlPlaceholderService;
			_contextInformationService = contextInformationService;
		}

		public virtual void Process()
		{
			var currentContainer = _docxParserContext.CurrentContainer;
			var drarovexContentControlTagSpecification = _contentControlParserContext.GetDrarovexTagSpecification();
			if (drarovexContentControlTagSpecification.IsHandledAsPlaceholderTag())
			{
				ProcessAsPlaceholderTag(currentContainer, drarovexContentControlTagSpecification);
				return;
			}

			ProcessAsTagPair(currentContainer);
		}

		private void ProcessAsTagPair(IAbstractMarkupDataContainer currentContainer)
		{
			var contentControlTagPair = _contentControlTagPairService.CreateContentControlTagPair();
			_contentControlTagPairService.AddContentControlTagPairToContainer(contentControlTagPair, currentContainer);
		}

		private void ProcessAsPlaceholderTag(IAbstractMarkupDataContainer currentContainer, DrarovexContentControlTagSpecification specification)
		{
			var paragraph = CreateParagraphUnit(specification);
			// The items are moved before the placeholder is added, so the placeholder stays in the
			// container and does not end up inside the sub-paragraph.
			currentContainer.MoveAllItemsTo(paragraph.Source);

			var placeholder = CreatePlaceholder();
			currentContainer.Add(placeholder);

			// The placeholder's tag id is stored on the sub-paragraph as context metadata so the
			// translated sub-paragraph can be tied back to its placeholder.
			paragraph.SetDefaultContextMetadata("PlaceholderIdAssociatedToContentParagraph", placeholder.TagProperties.TagId.Id);

			// The sub-paragraph is handed to the parser context and is not added to the current
			// container.
			_docxParserContext.AddSubparagraphUnit(paragraph);
		}

		private IPlaceholderTag CreatePlaceholder()
		{
			var tag = _contentControlPlaceholderService.CreateBasicContentControlPlaceholder();
			SetSdtContentXmlMetadata(tag.TagProperties);
			// This flag marks the placeholder as standing for content that is translated
			// elsewhere, namely in the sub-paragraph.
			tag.TagProperties.SetMetaData("PlaceholderWithTranslatableContent", bool.TrueString);

			return tag;
		}

		private void SetSdtContentXmlMetadata(Framework.NativeApi.IAbstractTagProperties tagProperties)
		{
			// The control's inner XML is stored as a string in metadata so it travels with the
			// placeholder.
			var contentControlInnerXml = _contentControlParserContext.ContentControlInnerXml.ToString();
			tagProperties.SetMetaData("ContentControlInnerXml", contentControlInnerXml);
		}

		private IParagraphUnit CreateParagraphUnit(DrarovexContentControlTagSpecification specification)
		{
			var contextData = BuildContextData(specification);
			return _garletorFrameworkService.CreateCustomSubParagraphUnit(contextData);
		}

		private Framework.Core.Utilities.NativeApi.StandardContextTypes.ContextData BuildContextData(DrarovexContentControlTagSpecification specification)
		{
			// If the control's default text must be extracted, the default-text context data is
			// used. Otherwise the plain content-control context data is used.
			if (!specification.MustExtractDefaultTextForTranslation())
			{
				return _contextInformationService.CreateContentControlContextData();
			}

			return _contextInformationService.CreateContentControlDefaultTextContextData();
		}
	}
}
