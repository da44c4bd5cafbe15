/*
 * Handles tracked deletions inside a paragraph: it either turns them into deletion revision
 * markers or skips them when tracked changes are applied first. Each entity is marked handled,
 * whatever follows. When tracked changes are applied first, the start of a deleted element closes
 * the open comments and saves them, and its end reopens the saved set, so the deleted text stays
 * outside them. Inside the instruction part of a complex field, the consumer sets only a flag
 * telling whether the field is in a deletion. Otherwise the start tag opens a marker as the
 * current container and the end tag leaves it.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    /// <summary>
    /// Content deleted as a tracked change (w:del, w:moveFrom) goes into a deletion revision
    /// marker. When tracked changes are applied before the document is opened, the deleted content
    /// is left out: comments open around it are closed before it and opened again after it, so it
    /// is not in them.
    /// </summary>
    internal class DeletedRunContentConsumer
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly DocxParserContext _docxParserContext;
        private readonly DeletedRevisionMarkerHandler _deletedRevisionMarkerHandler;
        private readonly ContentFormattingWithTrackChangesMergerService _contentFormattingWithTrackChangesMergerService;
        private readonly TrackChangesService _trackChangesService;
        /// <summary>
        /// Holds one saved set of closed comments for each deleted element still open; nested
        /// deletions are popped in the reverse order of their starts.
        /// </summary>
        private readonly Stack<Stack<ICommentMarker>> _closedComments = new Stack<Stack<ICommentMarker>>();

        public DeletedRunContentConsumer(EntityScopeContext entityScopeContext, ComplexFieldParserContext complexFieldParserContext,
            DocxParserContext docxParserContext, DeletedRevisionMarkerHandler deletedRevisionMarkerHandler,
            ContentFormattingWithTrackChangesMergerService contentFormattingWithTrackChangesMergerService, TrackChangesService trackChangesService)
        {
            _entityScopeContext = entityScopeContext;
            _complexFieldParserContext = complexFieldParserContext;
            _docxParserContext = docxParserContext;
            _deletedRevisionMarkerHandler = deletedRevisionMarkerHandler;
            _contentFormattingWithTrackChangesMergerService = contentFormattingWithTrackChangesMergerService;
            _trackChangesService = trackChangesService;
        }

        public virtual void Consume(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            // An empty deleted element holds no content to mark or skip.
            if (_docxParserContext.IsOutsideParagaph || entity.IsEmptyTag())
            {
                return;
            }

            if (_docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening)
            {
                SkipDeletedContent(entity);
                return;
            }

            if (_complexFieldParserContext.FieldContextProperties.IsInsideField && !_complexFieldParserContext.CurrentField.IsTypeSectionOver)
            {
                // Set to true at the start tag and false at the end tag, so the flag covers only
                // the deleted part of the instruction text.
                _complexFieldParserContext.FieldContextProperties.IsFieldInRevisionMarker = entity.IsStartTag();
                return;
            }

            if (entity.IsStartTag())
            {
                // Empty formatting tag pairs opened before the deletion are removed, so none is
                // left just before the marker.
                _docxParserContext.RemoveAnyEmptyOpenedContentFormattingTagPairs();
                _docxParserContext.AddContainerAndSetAsCurrentContainer(_deletedRevisionMarkerHandler.CreateRevisionMarker(entity));
                return;
            }

            _deletedRevisionMarkerHandler.ExitRevisionMarker();
        }

        private void SkipDeletedContent(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _closedComments.Push(_trackChangesService.CloseAndAccumulateComments());
            }
            else if (_closedComments.Count > 0)
            {
                // Reopens the comments closed at the matching start; an end tag with no saved set
                // leaves the stack as it is.
                _trackChangesService.OpenComments(_closedComments.Pop());
            }
        }
    }
}
