/*
 * Turns Visio annotations into bilingual-framework output. OutputTranslatableComment emits a
 * comment's text as its own paragraph unit, carrying the annotation's marker index.
 * CollectStudioComments instead stores the text as a review comment in the shared comments
 * context. Stored comments with no shape are later attached to a paragraph unit's properties by
 * AddPageLevelStudioCommentsToParagraphUnit. The parser context's current page id must be set
 * before collecting, because each stored comment records it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer.Comments;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    internal class CommentsParserProcessor
    {
        private readonly VisioParserContext _parserContext;
        private readonly CommentsParserContext _commentsParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;

        public CommentsParserProcessor(VisioParserContext parserContext, CommentsParserContext commentsParserContext, GarletorFrameworkService garletorFrameworkService, ParagraphUnitOutputService paragraphUnitOutputService)
        {
            _parserContext = parserContext;
            _commentsParserContext = commentsParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
        }


        public void OutputTranslatableComment(Annotation annotation)
        {
            // Only do it for annotations with valid comments            
            string translatableComment = annotation.Comment.Value;
            if (string.IsNullOrEmpty(translatableComment))
            {
                return;
            }

            IParagraphUnit paragraphUnit = CreateCommentParagraphUnit();
            // The marker index goes into the unit's context metadata as CommentId, linking the
            // emitted unit to its annotation.
            paragraphUnit.SetDefaultContextMetadata("CommentId", annotation.MarkerIndex.Value.ToString());
            _paragraphUnitOutputService.OutputParagraphUnit(paragraphUnit, translatableComment);
        }

        public void CollectStudioComments(Annotation annotation)
        {
            var commentContent = annotation.Comment.Value;
            if (string.IsNullOrEmpty(commentContent))
            {
                return;
            }

            // FirstOrDefault yields null when no reviewer matches the annotation's ReviewerID; the
            // comment then has no author name.
            var reviewer = _commentsParserContext.Reviewers.FirstOrDefault(r => r.ReviewerID.Value == annotation.ReviewerID.Value);
            // The edit date is used unless it equals DateTime.MinValue, meaning unset, so a
            // never-edited annotation keeps its creation Date. CurrentPageId is converted to an
            // int with the invariant culture.
            var studioComment = new Comment
            {
                AuthorName = reviewer?.Name.Value,
                Content = commentContent,
                CorrespondingPageId = Convert.ToInt32(_parserContext.CurrentPageId, System.Globalization.CultureInfo.InvariantCulture),
                Date = annotation.EditDate.Value != DateTime.MinValue ? annotation.EditDate.Value : annotation.Date.Value
            };


            // A shape id of 0 or below leaves CorrespondingShapeId unset, making the comment
            // page-level. For example, ShapeID 0 gives no shape link, while ShapeID 12 gives "12".
            var correspondingShapeId = Convert.ToInt32(annotation.ShapeID, System.Globalization.CultureInfo.InvariantCulture);
            if (correspondingShapeId > 0)
            {
                studioComment.CorrespondingShapeId = annotation.ShapeID.ToString();
            }
            _commentsParserContext.AddStudioComment(studioComment);
        }

        public void AddPageLevelStudioCommentsToParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Only comments without a shape id are taken here; shape-bound comments stay in the
            // context.
            List<Comment> nativeComments = _commentsParserContext.GetStudioCommentsWithoutShapeId();
            if (!nativeComments.Any())
            {
                return;
            }

            // Comment properties are created only when missing, so comments already on the unit
            // are kept and the new ones are appended.
            if (paragraphUnit.Properties.Comments == null)
            {
                paragraphUnit.Properties.Comments = _garletorFrameworkService.CreateCommentProperties();
            }

            foreach (var comment in nativeComments)
            {
                // Every page-level comment gets low severity, and its stored date is copied onto
                // the created comment afterwards.
                IComment nativeComment = _garletorFrameworkService.CreateComment(comment.Content, comment.AuthorName, Severity.Low);
                nativeComment.Date = comment.Date;
                paragraphUnit.Properties.Comments.Add(nativeComment);
                // Removing each attached comment from the context keeps a later call from
                // attaching it again.
                _commentsParserContext.RemoveStudioComment(comment);
            }
        }


        private IParagraphUnit CreateCommentParagraphUnit()
        {
            // Every translatable comment unit is created with the "garletor:comment" type.
            return _garletorFrameworkService.CreateParagraphUnit("garletor:comment");
        }
    }
}
