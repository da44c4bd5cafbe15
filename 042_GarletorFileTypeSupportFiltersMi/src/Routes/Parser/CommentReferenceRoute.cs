using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// A comment reference (w:commentReference) in the text: the comments part is read on the
    /// first one, and the comment is noted for the paragraph (a comment without a range of its own
    /// gets a marker there once the paragraph is read).
    /// </summary>
    internal class CommentReferenceRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly CommentFileProcessorService _processorService;
        private readonly CommentParserContext _commentContext;
        private readonly ReferenceContentContext _referenceContentContext;
        private bool _extractCommentsForTranslation;

        public CommentReferenceRoute(DocxParserContext context, CommentParserContext commentContext, ReferenceContentContext referenceContentContext, CommentFileProcessorService processorService)
        {
            _context = context;
            _processorService = processorService;
            _commentContext = commentContext;
            _referenceContentContext = referenceContentContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:commentReference";
        }

        public void Handle(Entity entity)
        {
            var attribute = entity.GetAttributeByName("w:id");

            // A reference without a w:id cannot be matched to a comment, so it is left unhandled.
            if (attribute.IsEmpty())
            {
                return;
            }

            _extractCommentsForTranslation = _context.CommonSettings.ExtractCommentsForTranslation;
            var id = attribute.Value;

            _context.SetEntityHandled();

            // The comment file is processed once, lazily, on the first reference or range met; the
            // range route checks the same flag.
            if (!_processorService.HasProcessed)
            {
                _processorService.Process();
            }

            // When comments are not translated, a reference id is stored only if no range with
            // that id was recorded, and its paragraph positions are captured later in the event
            // handler.
            if (!_extractCommentsForTranslation)
            {
                if (!_commentContext.ExistsCommentRangeId(id))
                {
                    _commentContext.AddCommentReferenceId(id);
                }
                _commentContext.CurrentCommentReferenceId = id;
                SubscribeToReferenceContentProcessedEvent();
                return;
            }

            // When comments are translated and a range already carries this id, the range route
            // has done the work. The content is collected again only if the range end fell outside
            // a paragraph, and that flag is cleared so it fires once.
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
            _referenceContentContext.ReferenceContentProcessed -= ReferenceContentProcessed;
            _referenceContentContext.ReferenceContentProcessed += ReferenceContentProcessed;
        }

        private void ReferenceContentProcessed(ReferenceContent referenceContent)
        {
            var exists = referenceContent.Entities.Any(entity => entity.Name == "w:commentReference");

            // Content outside a run is not tagged; the subscription stays for later content.
            if (referenceContent.IsOutsideOfRun)
            {
                return;
            }
            if (exists)
            {
                if (!_extractCommentsForTranslation)
                {
                    var startEntity = referenceContent.Entities.FirstOrDefault();
                    var endEntity = referenceContent.Entities.LastOrDefault();
                    if (startEntity != null && endEntity != null)
                    {
                        // Positions are written with the invariant culture, so the stored strings
                        // do not depend on the machine's number format.
                        _commentContext.AddCommentReferenceParagraphStart(_commentContext.CurrentCommentReferenceId, startEntity.Position.ToString(CultureInfo.InvariantCulture));
                        _commentContext.AddCommentReferenceParagraphEnd(_commentContext.CurrentCommentReferenceId, endEntity.Position.ToString(CultureInfo.InvariantCulture));
                    }
                    // The handler stays attached for later content.
                    return;
                }
                var metaDataContent = _context.GetMetaDataFromParagraph("ReferenceContent") ?? string.Empty;
                var content = referenceContent.RetrievedContent.ToString();
                // New content goes in front of what the paragraph already has. For example,
                // existing "B" and new "A" give "AB".
                content = content.Insert(0, metaDataContent);
                _context.AddMetaDataToParagraph("ReferenceContent", content);
            }
            _referenceContentContext.ReferenceContentProcessed -= ReferenceContentProcessed;
        }
    }
}
