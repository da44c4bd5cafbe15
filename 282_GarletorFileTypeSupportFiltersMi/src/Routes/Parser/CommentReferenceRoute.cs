/*
 * Handles w:commentReference entities that carry a w:id. It flags them as handled, makes sure the
 * comment file has been processed, and records the id and subscribes to ReferenceContentProcessed.
 * What it records depends on TranslateComments and on whether the id already has a comment range.
 * When later reference content arrives, the handler acts on the setting. With translation off, it
 * stores the positions of the first and last entities for the current reference id. With
 * translation on, it appends the retrieved content to the paragraph's ReferenceContent metadata.
 */
using System.Linq;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class CommentReferenceRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly CommentFileProcessorService _processorService;
        private readonly CommentParserProcessingContext _commentContext;
        private readonly ReferenceContentContext _referenceContentContext;
        /// <summary>
        /// Copied from the settings on each handled reference and read later by the event handler,
        /// so the handler acts on the value from the most recent Handle call.
        /// </summary>
        private bool _translateCommentSettings;

        public CommentReferenceRoute(DocxParserProcessingContext context, CommentParserProcessingContext commentContext, ReferenceContentContext referenceContentContext, CommentFileProcessorService processorService)
        {
            _context = context;
            _processorService = processorService;
            _commentContext = commentContext;
            _referenceContentContext = referenceContentContext;
        }
        
        public void Handle(Entity entity)
        {
            if (entity.Name != "w:commentReference")
            {
                return;
            }

            var attribute = entity.GetAttributeByName("w:id");

            if (attribute.IsEmpty())
            {
                return;
            }

            _translateCommentSettings = _context.CommonSettings.TranslateComments;
            var id = attribute.Value;

            _context.SetEntityHandled();

            if (!_processorService.HasProcessed)
            {
                _processorService.Process();
            }

            if (!_translateCommentSettings)
            {
                // With translation off, an id that has no comment range is also recorded as a
                // reference id; the current reference id is set in both cases.
                if (!_commentContext.ExistsCommentRangeId(id))
                {
                    _commentContext.AddCommentReferenceId(id);
                }   
                _commentContext.CurrentCommentReferenceId = id;
                SubscribeToReferenceContentProcessedEvent();   
                return;
            }
            
            // With translation on, an id that already has a range subscribes only when its end
            // marker lay outside a paragraph. That flag is then cleared, so the next reference
            // starts from false.
            if (_commentContext.ExistsCommentRangeId(id))
            {
                if (_commentContext.CommentRangeEndIsOutsideParagraph)
                {
                    SubscribeToReferenceContentProcessedEvent();
                    _commentContext.CommentRangeEndIsOutsideParagraph = false;
                }
                return;
            }
            
            _commentContext.CurrentCommentReferenceId = id;
            SubscribeToReferenceContentProcessedEvent();
        }
        
        private void SubscribeToReferenceContentProcessedEvent()
        {
            // Removing before adding keeps at most one subscription of this handler, so repeated
            // references do not make it run twice per event.
            _referenceContentContext.ReferenceContentProcessed -= ReferenceContentProcessed;
            _referenceContentContext.ReferenceContentProcessed += ReferenceContentProcessed;
        }

        private void ReferenceContentProcessed(ReferenceContent referenceContent)
        {
            var exists = referenceContent.Entities.Any(entity => entity.Name == "w:commentReference");

            // Content outside a run returns before unsubscribing, so the handler stays attached
            // for the next event.
            if (referenceContent.IsOutsideOfRun)
            {
                // Do not tag the ones that are out of run for the time being
                return;
            }
            if (exists)
            {
                Entity startEntity, endEntity;
                if (!_translateCommentSettings)
                {
                    // The first and last entity positions are stored as invariant-culture strings
                    // under the current reference id. The early return keeps the handler
                    // subscribed.
                    startEntity = referenceContent.Entities.FirstOrDefault();
                    endEntity = referenceContent.Entities.LastOrDefault();
                    if (startEntity != null && endEntity != null)
                    {
                        _commentContext.AddCommentReferenceParagraphStart(_commentContext.CurrentCommentReferenceId, startEntity.Position.ToString(CultureInfo.InvariantCulture));
                        _commentContext.AddCommentReferenceParagraphEnd(_commentContext.CurrentCommentReferenceId, endEntity.Position.ToString(CultureInfo.InvariantCulture));    
                    }
                    return; 
                }
                var metaDataContent = _context.GetMetaDataFromParagraph("ReferenceContent") ?? string.Empty;
                var content = referenceContent.RetrievedContent.ToString();
                // Existing metadata is inserted in front, so new content is appended: stored "A"
                // and retrieved "B" give "AB".
                content = content.Insert(0, metaDataContent);
                _context.AddMetaDataToParagraph("ReferenceContent", content);
            }
            // Reached after translated content is stored, or when the content held no
            // w:commentReference.
            _referenceContentContext.ReferenceContentProcessed -= ReferenceContentProcessed;
        }
    }
}
