/*
 * Handles w:sdt start and end tags while parsing a Word document, opening and closing the state of
 * one content control. On a start tag it pushes a content-control nesting state, counts an opening
 * for inline controls, records where the outermost control began and lets the revision service for
 * the entity take the revision start tag. On an end tag the same factory's service anticipates the
 * revision end, stores collected revision tags as metadata and clears its marker, then an output
 * service resolved from the container emits the control. The start position lives in the shared
 * parser context and is carried between calls, so what a nested tag records depends on the outer
 * tags consumed before it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls.TrackChanges;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContentControls
{
    internal class StructuredDocumentTagConsumer
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly TrackChangesParserContext _trackChangesParserContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly NestingContextsService _nestingContextsService; 
        private readonly StructureDocumentTagTypeService _structureDocumentTagTypeService;
        private readonly Container _container;
        private readonly ContentControlRevisionServiceFactory _revisionServiceFactory;
        public StructuredDocumentTagConsumer(ContentControlParserContext contentControlsContext,
            TrackChangesParserContext trackChangesParserContext, EntityScopeContext entityScopeContext,
            NestingContextsService nestingContextsService, StructureDocumentTagTypeService structureDocumentTagTypeService,
            Container container, ContentControlRevisionServiceFactory trackChangesService)
        {
            _contentControlParserContext = contentControlsContext;
            _nestingContextsService = nestingContextsService;
            _contentControlParserContext = contentControlsContext;
            _structureDocumentTagTypeService = structureDocumentTagTypeService;
            _container = container;
            _revisionServiceFactory = trackChangesService;
            _entityScopeContext = entityScopeContext;
            _trackChangesParserContext = trackChangesParserContext;
        }

        /// <summary>
        /// An entity for which neither IsStartTag nor IsEndTag is true is ignored.
        /// </summary>
        public virtual void Consume(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _nestingContextsService.PushContentControlState();
                if (!_structureDocumentTagTypeService.IsBlockContentControl())
                {
                    _trackChangesParserContext.CountOpeningInlineContentControl();
                }

                // Keeps an already stored position while controls are nested, so the recorded
                // position is that of the outermost w:sdt.
                _contentControlParserContext.SdtStartTagPosition = GetPeakSdtStartPosition(entity.Position);
                _revisionServiceFactory.GetService(entity).ConsumeRevisionStartTag();
            }
            else if (entity.IsEndTag())
            {
                // The service is fetched again for each of the three steps with the same entity,
                // and the steps run in this order before the control is output.
                _revisionServiceFactory.GetService(entity).AnticipateRevisionEndTag();
                _revisionServiceFactory.GetService(entity).SetCollectedRevisionTagsAsMetadata();
                _revisionServiceFactory.GetService(entity).ClearCurrentRevisionMarker();
                // The output service is resolved from the container at each end tag rather than
                // injected through the constructor.
                _container.Resolve<StructureDocumentTagOutputService>().OutputContentControl(entity);
            }
        }

        /// <summary>
        /// Returns the stored position unless it is 0 or the parent scope is w:txbxContent; stored
        /// 120 with a new tag at 180 gives 120 outside a text box and 180 inside one. A control
        /// that truly starts at position 0 is treated as if none were stored.
        /// </summary>
        private int GetPeakSdtStartPosition(int currentSdtPosition)
        {
            return (_contentControlParserContext.SdtStartTagPosition != 0 && !IsInsideTextbox()) ? _contentControlParserContext.SdtStartTagPosition : currentSdtPosition;
        }

        private bool IsInsideTextbox()
        {
            // Only the immediate parent scope is compared, so a control nested deeper inside a
            // text box is not treated as inside it.
            return _entityScopeContext.ParentScopeName == "w:txbxContent";
        }
    }
}
