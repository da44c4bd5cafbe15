/*
 * Reacts to w:commentRangeStart and w:commentRangeEnd markers that carry a w:id. It first makes
 * sure the comment file has been processed, then records range ids and placement flags in
 * CommentParserProcessingContext and drives the comment consumers. The path depends on whether a
 * w:p scope encloses the marker and on the TranslateComments setting. Only markers inside a
 * paragraph are flagged as handled. With translation off, an end marker merges nested comments and
 * removes the comment.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class CommentRangeRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly EntityScopeContext _scope;
        private readonly CommentParserProcessingContext _commentContext;
        private readonly CommentRangeConsumer _commentRangeConsumer;
        private readonly CreateDrarovexCommentConsumer _drarovexCommentConsumer;
        private readonly MergeNestedDrarovexCommentsConsumer _mergeNestedCommentConsumer;
        private readonly CommentFileProcessorService _processorService;
        private readonly StructureParagraphUnitForCommentConsumer _structureParagraphUnitForCommentConsumer;

        public CommentRangeRoute(DocxParserProcessingContext context, EntityScopeContext scope,
        CommentParserProcessingContext commentContext, CommentFileProcessorService processorService, CommentRangeConsumer commentRangeConsumer,
        CreateDrarovexCommentConsumer drarovexCommentConsumer, MergeNestedDrarovexCommentsConsumer mergeNestedCommentConsumer,
        StructureParagraphUnitForCommentConsumer structureParagraphUnitForCommentConsumer)
        {
            _context = context;
            _scope = scope;
            _commentContext = commentContext;
            _commentRangeConsumer = commentRangeConsumer;
            _drarovexCommentConsumer = drarovexCommentConsumer;
            _mergeNestedCommentConsumer = mergeNestedCommentConsumer;
            _processorService = processorService;
            _structureParagraphUnitForCommentConsumer = structureParagraphUnitForCommentConsumer;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "w:commentRangeStart" && entity.Name != "w:commentRangeEnd")
            {
                return;
            }

            var attribute = entity.GetAttributeByName("w:id");
            // A null scope means the marker lies between paragraphs. This value decides both the
            // handled flag and the placement flags stored for the range.
            var currentIsOutsideParagraph = _scope.PreviousScope("w:p") == null;
            var translateComment = _context.CommonSettings.TranslateComments;
            // A marker without an id returns before any state changes.
            if (attribute.IsEmpty())
            {
                return;
            }
            
            var commentId = attribute.Value;
            
            ProcessCommentFile();

            if (currentIsOutsideParagraph)
            {
                ProcessCommentRangeStartOutsideParagraph(entity, commentId);
            }
            else
            {
                _context.SetEntityHandled();
                // With translation on, an inside marker goes whole to CommentRangeConsumer and
                // returns. The end steps below therefore run for inside ends only when translation
                // is off.
                if (translateComment)
                {
                    _commentRangeConsumer.Consume(entity);
                    return;
                }
                if (entity.Name == "w:commentRangeStart")
                {
                    // An inside start calls CreateDrarovexCommentConsumer twice: first with true
                    // here, then with false inside the helper. The helper also records the range
                    // id with the outside flag set to false.
                    _drarovexCommentConsumer.Consume(attribute.Value, true);
                    SetCommentRangeStartPositionAndAddCommentRange(commentId, false);
                    return;
                }
            }
            // Start markers stop here. End markers continue when they lie outside a paragraph, or
            // inside one with translation off.
            if (entity.Name != "w:commentRangeEnd")
            {
                return;
            }

            SetCommentRangeEndPositionAndAddCommentRange(commentId, currentIsOutsideParagraph);

            // With translation on, only an end marker outside a paragraph reaches this point.
            if (translateComment)
            {
                _structureParagraphUnitForCommentConsumer.Consume(commentId);
                return;
            }

            // With translation off, the range closes here. Nested comments for this id are merged,
            // the comment is removed, and the start-outside flag is reset for the next range.
            _mergeNestedCommentConsumer.Consume(commentId);
            _commentContext.RemoveComment(commentId);
            _commentContext.CommentRangeStartIsOutsideParagraph = false;
            
        }

        /// <summary>
        /// Stores whether the end marker lay outside a paragraph; CommentReferenceRoute reads that
        /// flag when translation is on.
        /// </summary>
        private void SetCommentRangeEndPositionAndAddCommentRange(string commentId, bool isOutsideParagraph)
        {
            _commentContext.AddCommentRangeId(commentId);
            _commentContext.CommentRangeEndIsOutsideParagraph = isOutsideParagraph;
        }

        private void ProcessCommentFile()
        {
            if (!_processorService.HasProcessed)
            {
                _processorService.Process();
            }
        }

        private void ProcessCommentRangeStartOutsideParagraph(Entity entity, string commentId)
        {
            if (entity.Name != "w:commentRangeStart")
            {
                return;
            }
            SetCommentRangeStartPositionAndAddCommentRange(commentId);
            _commentContext.CommentId = commentId;
        }

        /// <summary>
        /// The parameter defaults to true for a start between paragraphs. The id is recorded before
        /// the comment is created with false.
        /// </summary>
        private void SetCommentRangeStartPositionAndAddCommentRange(string commentId, bool commentRangeStartOutsideParagraph = true)
        {
            _commentContext.CommentRangeStartIsOutsideParagraph = commentRangeStartOutsideParagraph;
            _commentContext.AddCommentRangeId(commentId);
            _drarovexCommentConsumer.Consume(commentId, false);
        }
    }
}
