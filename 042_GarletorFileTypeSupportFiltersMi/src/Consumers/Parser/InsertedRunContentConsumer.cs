/*
 * Handles the start and end of an inserted span. At the start, it removes empty content formatting
 * that is still open and opens an insertion revision marker as the current container. At the end,
 * it leaves that marker. Inside a field whose type section is not over, it only sets a flag on the
 * field context instead of creating a marker. No marker is made when track changes are applied
 * before opening, outside a paragraph, or for a self-closing element.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    /// <summary>
    /// Content inserted as a tracked change (w:ins, w:moveTo) goes into an insertion revision
    /// marker, unless tracked changes are applied before the document is opened (then it is just
    /// content) or it is part of a field's markup (which keeps it).
    /// </summary>
    internal class InsertedRunContentConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly InsertedRevisionMarkerHandler _insertedRevisionMarkerHandler;
        private readonly ContentFormattingWithTrackChangesMergerService _contentFormattingWithTrackChangesMergerService;
        private readonly TrackChangesService _trackChangesService;

        public InsertedRunContentConsumer(DocxParserContext docxParserContext, EntityScopeContext entityScopeContext,
            ComplexFieldParserContext complexFieldParserContext, InsertedRevisionMarkerHandler insertedRevisionMarkerHandler,
            ContentFormattingWithTrackChangesMergerService contentFormattingWithTrackChangesMergerService, TrackChangesService trackChangesService)
        {
            _docxParserContext = docxParserContext;
            _entityScopeContext = entityScopeContext;
            _complexFieldParserContext = complexFieldParserContext;
            _insertedRevisionMarkerHandler = insertedRevisionMarkerHandler;
            _contentFormattingWithTrackChangesMergerService = contentFormattingWithTrackChangesMergerService;
            _trackChangesService = trackChangesService;
        }

        public virtual void Consume(Entity entity)
        {
            // Marked handled before any early return, so the entity counts as consumed in every
            // case below, including the ones that change nothing.
            _docxParserContext.SetEntityHandled();
            // A self-closing element wraps no content, so it gets no marker.
            if (_docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening || _docxParserContext.IsOutsideParagaph || entity.IsEmptyTag())
            {
                return;
            }

            if (_complexFieldParserContext.FieldContextProperties.IsInsideField && !_complexFieldParserContext.CurrentField.IsTypeSectionOver)
            {
                // True at the start tag and false at the end tag, so the flag covers exactly the
                // inserted part of the field.
                _complexFieldParserContext.FieldContextProperties.IsFieldInRevisionMarker = entity.IsStartTag();
                return;
            }

            if (entity.IsStartTag())
            {
                // Content formatting opened before the change ends where the change begins.
                _docxParserContext.RemoveAnyEmptyOpenedContentFormattingTagPairs();
                // The marker becomes the current container, so content read until the end tag is
                // added inside it.
                _docxParserContext.AddContainerAndSetAsCurrentContainer(_insertedRevisionMarkerHandler.CreateRevisionMarker(entity));
                return;
            }

            // The end tag leaves the marker that the matching start tag opened.
            _insertedRevisionMarkerHandler.ExitRevisionMarker();
        }
    }
}
