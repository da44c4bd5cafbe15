/*
 * Turns an inline content control into bilingual markup in one of two ways, chosen by the tag
 * specification held in the content control parser context. In the first, the content stays where
 * it is and a content control tag pair is created and added to the container. In the second, the
 * content moves into a separate paragraph unit and a placeholder tag takes its place in the
 * container. The unit and the placeholder are linked through the placeholder's tag id, and the
 * control's inner XML is stored on the placeholder. Process reads the container from the docx
 * parser context, so that context must already hold the control's items.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using ContextData = Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes.ContextData;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class InlineContentControlProcessingService : IContentControlProcessingService
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly SubParagraphUnitService _subParagraphUnitService;
        private readonly ContentControlTagPairService _contentControlTagPairService;
        private readonly ContentControlPlaceholderServiceFactory _placeholderServiceFactory;
        private readonly ContextInformationService _contextInformationService;
        private readonly SelectedListItemDuplicateRemovingService _listItemDuplicateRemovingService;

        public InlineContentControlProcessingService(DocxParserContext docxParserContext,
            ContentControlParserContext contentControlParserContext, 
            SubParagraphUnitService subParagraphUnitService,
            ContentControlTagPairService contentControlTagPairService,
            ContentControlPlaceholderServiceFactory placeholderServiceFactory,
            ContextInformationService contextInformationService,
            SelectedListItemDuplicateRemovingService listItemDuplicateRemovingService)
        {
            _docxParserContext = docxParserContext;
            _contentControlParserContext = contentControlParserContext;
            _subParagraphUnitService = subParagraphUnitService;
            _contentControlTagPairService = contentControlTagPairService;
            _placeholderServiceFactory = placeholderServiceFactory;
            _contextInformationService = contextInformationService;
            _listItemDuplicateRemovingService = listItemDuplicateRemovingService;
        }

        public virtual void Process()
        {
            IAbstractMarkupDataContainer currentContainer = _docxParserContext.CurrentContainer;
            DrarovexContentControlTagSpecification specification = _contentControlParserContext.GetDrarovexTagSpecification();
            // The early return keeps a placeholder-handled control from also getting a tag pair.
            if (specification.IsHandledAsPlaceholderTag())
            {
                ProcessAsPlaceholderTag(currentContainer, specification);
                return;
            }
            ProcessAsTagPair(currentContainer);
        }

        /// <summary>
        /// Both creating the pair and adding it to the container are delegated to the tag pair
        /// service, in that order.
        /// </summary>
        private void ProcessAsTagPair(IAbstractMarkupDataContainer currentContainer)
        {
            ITagPair contentControlTagPair = _contentControlTagPairService.CreateContentControlTagPair();
            _contentControlTagPairService.AddContentControlTagPairToContainer(contentControlTagPair, currentContainer);
        }

        private void ProcessAsPlaceholderTag(IAbstractMarkupDataContainer currentContainer, DrarovexContentControlTagSpecification specification)
        {
            // The unit is filled before the placeholder is added, so the placeholder itself is not
            // moved into the unit's source.
            IParagraphUnit paragraphUnit = CreateParagraphUnit(specification);
            currentContainer.MoveAllItemsTo(paragraphUnit.Source);
            IPlaceholderTag placeholder = CreatePlaceholder();

            // The unit records the tag id of the placeholder that stands in for its content, so
            // the two can be matched later.
            paragraphUnit.SetDefaultContextMetadata("PlaceholderIdAssociatedToContentParagraph", placeholder.TagProperties.TagId.Id);

            // When a revision marker is pending, the placeholder goes inside it and the marker is
            // added to the container instead, so the tracked change wraps the placeholder.
            if(_contentControlParserContext.CurrentRevisionMarker != null)
            {
                _contentControlParserContext.CurrentRevisionMarker.Add(placeholder);
                currentContainer.Add(_contentControlParserContext.CurrentRevisionMarker);
            }
            else
            {
                currentContainer.Add(placeholder);
            }

            _contentControlParserContext.AddParagraphUnit(paragraphUnit);
            // Runs once the unit has its final id, so the selected list item can point to
            // it.
            _listItemDuplicateRemovingService.UpdateSelectedItemParagraphUnitId(paragraphUnit);
            // This writes the inner XML metadata a second time, after the unit is registered,
            // replacing the value set at creation with the inner XML's current text.
            SetSdtContentXmlMetadata(placeholder.TagProperties);
        }

        private IPlaceholderTag CreatePlaceholder()
        {
            // The factory chooses which placeholder service builds the tag, always with the tag
            // name "contentcontrol"; the extra metadata marks the placeholder as carrying
            // translatable content.
            IPlaceholderTag placeholderTag = _placeholderServiceFactory.GetService().CreateBasicContentControlPlaceholder("contentcontrol");
            SetSdtContentXmlMetadata(placeholderTag.TagProperties);
            placeholderTag.TagProperties.SetMetaData("PlaceholderWithTranslatableContent", bool.TrueString);
            return placeholderTag;
        }

        /// <summary>
        /// Copies the current text of the control's inner XML into the tag's metadata under a fixed
        /// key.
        /// </summary>
        private void SetSdtContentXmlMetadata(IAbstractTagProperties tagProperties)
        {
            string sdtContentXml = _contentControlParserContext.ContentControlInnerXml.ToString();
            tagProperties.SetMetaData("ContentControlInnerXml", sdtContentXml);
        }

        private IParagraphUnit CreateParagraphUnit(DrarovexContentControlTagSpecification specification)
        {
            return _subParagraphUnitService.CreateCustomParagraphUnit(BuildContextData(specification));
        }

        private ContextData BuildContextData(DrarovexContentControlTagSpecification specification)
        {
            // A placeholder whose text is translatable gets the translatable-placeholder context;
            // any other placeholder gets the plain content control context.
            if(specification.IsHandledAsPlaceholderTagWithTranslatableText())
            {
                return _contextInformationService.CreateTransPlaceholderContentControlContextData();
            }
            return _contextInformationService.CreateContentControlContextData();
        }
    }
}
