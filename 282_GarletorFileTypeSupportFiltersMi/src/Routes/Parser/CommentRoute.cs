/*
 * Tracks the comment currently being read from w:comment elements. A start tag with a w:id sets
 * CommentId, records the author and date when present, and subscribes to
 * ReferenceContentProcessed. An end tag clears CommentId. The event handler appends retrieved
 * reference content that holds a w:annotationRef to the paragraph's ReferenceContent metadata.
 * This route never flags entities as handled.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class CommentRoute
    {
        private readonly DocxParserProcessingContext _parserProcessingContext;
        private readonly CommentParserProcessingContext _commentContext;
        private readonly ReferenceContentContext _referenceContentContext;

        public CommentRoute(DocxParserProcessingContext parserProcessingContext, CommentParserProcessingContext commentContext, ReferenceContentContext referenceContentContext)
        {
            _parserProcessingContext = parserProcessingContext;
            _commentContext = commentContext;
            _referenceContentContext = referenceContentContext;
        }
        
        public void Handle(Entity entity)
        {
            if (entity.Name != "w:comment")
            {
                return;
            }
            
            if (entity.EntityType == EntityType.StartTag)
            {
                var commentIdAttribute = entity.GetAttributeByName("w:id");
                // A start tag without an id changes nothing and does not subscribe.
                if (commentIdAttribute.IsEmpty())
                {
                    return;
                }

                var commentAuthorAttribute = entity.GetAttributeByName("w:author");
                var commentDateAttribute = entity.GetAttributeByName("w:date");
                _commentContext.CommentId = commentIdAttribute.Value;

                // A missing author or date attribute skips the matching setter call.
                if (!commentAuthorAttribute.IsEmpty())
                {
                    _commentContext.SetCommentAuthor(commentAuthorAttribute.Value);
                }
                if (!commentDateAttribute.IsEmpty())
                {
                    var commentDate = commentDateAttribute.Value;
                    _commentContext.SetCommentDate(commentDate);    
                }


                // Removing before adding keeps a single subscription when several comments start.
                _referenceContentContext.ReferenceContentProcessed -= ReferenceContentProcessed;
                _referenceContentContext.ReferenceContentProcessed += ReferenceContentProcessed;
                return;
            }

            if (entity.EntityType == EntityType.EndTag)
            {
                // Entity types other than start and end tags leave the context untouched.
                _commentContext.CommentId = null;
                return;
            }
        }
        
        private void ReferenceContentProcessed(ReferenceContent referenceContent)
        {
            var exists = referenceContent.Entities.Any(entity => entity.Name == "w:annotationRef");

            // Out-of-run content returns and keeps the subscription.
            if (referenceContent.IsOutsideOfRun)
            {
                // Do not tag the ones that are out of run for the time being
                return;
            }
            if (exists)
            {
                var metaDataContent = _parserProcessingContext.GetMetaDataFromParagraph("ReferenceContent") ?? string.Empty;
                var content = referenceContent.RetrievedContent.ToString();
                // Existing metadata goes in front, so stored "A" and retrieved "B" become "AB".
                // The return keeps the handler attached for further annotation references.
                content = content.Insert(0, metaDataContent);
                _parserProcessingContext.AddMetaDataToParagraph("ReferenceContent", content);
                return;
            }
            // The handler detaches on the first processed content without a w:annotationRef, until
            // the next comment start tag subscribes it again.
            _referenceContentContext.ReferenceContentProcessed -= ReferenceContentProcessed;
        }
    }
}
