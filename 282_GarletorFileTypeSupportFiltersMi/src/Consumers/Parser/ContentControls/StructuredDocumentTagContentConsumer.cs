/*
 * Sends every entity inside a content control's content down one of two paths, chosen anew for
 * each entity from the tag specification in ContentControlParserContext. For content that is not
 * translatable, entities are saved, the nesting level is tracked, and a placeholder is made when
 * the content ends. For translatable content, the bilingual content handler is swapped to a
 * content-control handler on the start tag and swapped back on the end tag. The processing service
 * from ContentControlProcessingServiceFactory runs on an end or empty tag. Inline content is
 * gathered in a dummy container and moved into its parent afterwards.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContentControls
{
    /// <summary>
    /// Consumer class for Word structured document tag content with translatable content.
    /// </summary>
    internal class StructuredDocumentTagContentConsumer
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly ContentControlPlaceholderService _contentControlPlaceholderService;
        private readonly ContentControlProcessingServiceFactory _contentControlProcessingServiceFactory;
        private readonly SwitchCurrentInstanceService _switchCurrentInstanceService;
        private readonly StructureDocumentTagTypeService _structureDocumentTagTypeService;
        private readonly DummyContainerService _dummyContainerService;

        private readonly ContentControlBilingualContentHandler _contentControlBilingualContentHandler;

        public StructuredDocumentTagContentConsumer(ContentControlParserContext contentControlParserContext, ContentControlPlaceholderService contentControlPlaceholderService, ContentControlProcessingServiceFactory contentControlProcessingServiceFactory, SwitchCurrentInstanceService switchCurrentInstanceService, StructureDocumentTagTypeService structureDocumentTagTypeService, DummyContainerService dummyContainerService)
        {
            _contentControlParserContext = contentControlParserContext;
            _contentControlPlaceholderService = contentControlPlaceholderService;
            _contentControlProcessingServiceFactory = contentControlProcessingServiceFactory;
            _switchCurrentInstanceService = switchCurrentInstanceService;
            _structureDocumentTagTypeService = structureDocumentTagTypeService;
            _dummyContainerService = dummyContainerService;

            // A single handler is built here over the shared parser context and reused for every
            // control this consumer processes.
            _contentControlBilingualContentHandler = new ContentControlBilingualContentHandler(
                _contentControlParserContext);
        }

        /// <summary>
        /// Consumes an entity of markup data.
        /// </summary>
        /// <param name="entity">Entity of markup data.</param>
        public virtual void Consume(Entity entity)
        {
            if (_contentControlParserContext.GetDrarovexTagSpecification().IsHandledAsTagWithTranslatableContent())
            {
                ProcessContentControlWithTranslatableContent(entity);
            }
            else
            {
                ProcessContentControlWithoutTranslatableContent(entity);
            }
        }

        #region - Private Methods -

        private void ProcessContentControlWithoutTranslatableContent(Entity entity)
        {
            // End tags are not saved, but every entity type, end tags included, updates the
            // nesting level for inner controls.
            if (entity.EntityType != EntityType.EndTag)
            {
                _contentControlParserContext.SaveSdtContentEntity(entity);
            }

            _contentControlParserContext.UpdateLevelForInnerContentControl(entity.EntityType);

            // Start tags and content entities stop here; only an end or empty tag can lead to a
            // placeholder.
            if (entity.EntityType != EntityType.EndTag &&
                entity.EntityType != EntityType.EmptyTag)
            {
                return;
            }

            // Inside a locked control no placeholder is created.
            if (_contentControlParserContext.IsOutsideLockedContentControl())
            {
                _contentControlPlaceholderService.CreateContentControlPlaceholder();
            }
        }

        private void ProcessContentControlWithTranslatableContent(Entity entity)
        {
            // Only a start tag switches the handler and only an end tag switches it back, so an
            // empty tag is processed under whatever handler is already current.
            SwitchContentHandlerToContentControl(entity.EntityType);

            // An inline control's content is read into a container of its own, apart from what its
            // paragraph already holds, so that processing it takes the control's content only.
            bool isInline = !_structureDocumentTagTypeService.IsBlockContentControl();
            // For an inline control the dummy container is set for each non-end entity. That
            // includes an empty tag, which is then processed and moved out again within the same
            // call.
            if (isInline && entity.EntityType != EntityType.EndTag)
            {
                _dummyContainerService.SetDummyTagPairAsCurrentContainer();
            }

            if (IsEmptyOrEndTag(entity))
            {
                // Process runs while the dummy container is still current and before the handler
                // is switched back. The contents move to the parent only after processing.
                IContentControlProcessingService service = _contentControlProcessingServiceFactory.GetProcessingService();
                service.Process();
                if (isInline)
                {
                    _dummyContainerService.ExitDummyTagPairContainerAndMoveAllContentsToParent();
                }
            }

            SwitchBackContentHandler(entity.EntityType);
        }

        private bool IsEmptyOrEndTag(Entity entity)
        {
            return entity.EntityType == EntityType.EndTag ||
                   entity.EntityType == EntityType.EmptyTag;
        }

        private void SwitchContentHandlerToContentControl(EntityType entityType)
        {
            if (entityType == EntityType.StartTag)
            {
                _switchCurrentInstanceService.SwitchCurrentInstance<IBilingualContentHandler>(_contentControlBilingualContentHandler);
            }
        }

        private void SwitchBackContentHandler(EntityType entityType)
        {
            if (entityType == EntityType.EndTag)
            {
                _switchCurrentInstanceService.SwitchBackToPreviousInstance<IBilingualContentHandler>();
            }
        }

        #endregion
    }
}
