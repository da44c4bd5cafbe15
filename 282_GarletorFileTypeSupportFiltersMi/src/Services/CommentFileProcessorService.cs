/*
 * Parses the package's word/comments.xml part, if present, into paragraph units held by the
 * comment parser context. It first installs a comment-specific bilingual content handler and
 * pushes the nesting states. It then runs a new document parser with the comments part as the
 * current relationship source. Afterwards it restores the relationship source, the nesting states
 * and the handler. HasProcessed lets callers see whether any comment paragraph units were
 * collected.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment
{
    internal class CommentFileProcessorService
    {
        private readonly SharedContext _sharedContext;
        private readonly CommentParserContext _commentContext;
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly IFileService _fileService;
        private readonly SwitchCurrentInstanceService _switchCurrentInstanceService;
        private readonly NestingContextsService _nestingContextsService;
        private readonly IDispatcher _dispatcher;

        public CommentFileProcessorService(
            SharedContext sharedContext,
            CommentParserContext commentContext,
            RelationshipParserContext relationshipParserContext,
            IFileService fileService,
            SwitchCurrentInstanceService switchCurrentInstanceService,
            NestingContextsService nestingContextsService,
            IDispatcher dispatcher)
        {
            _sharedContext = sharedContext;
            _commentContext = commentContext;
            _relationshipParserContext = relationshipParserContext;
            _fileService = fileService;
            _switchCurrentInstanceService = switchCurrentInstanceService;
            _nestingContextsService = nestingContextsService;
            _dispatcher = dispatcher;
        }

        /// <summary>
        /// False while the comment context holds no paragraph units, for example when comments.xml
        /// does not exist.
        /// </summary>
        public bool HasProcessed => _commentContext.ParagraphUnitsCount > 0;

        public virtual void Process()
        {
            string commentsFilePath = Path.Combine(_sharedContext.ExtractedArchivePath, "word\\", "comments.xml");
            // A package without a comments part returns here before any handler or nesting state
            // is touched.
            if (!_fileService.GetFileInfo(commentsFilePath).Exists)
            {
                return;
            }

            Stream stream = _fileService.Open(commentsFilePath);

            var parser = new DocumentParser();
            var contentHandler = new CommentBilingualContentHandler(_commentContext);

            // The handler switch and the state push must come before parsing. Comment content then
            // reaches the comment handler, and the nesting states in force beforehand can be
            // restored afterwards.
            _switchCurrentInstanceService.SwitchCurrentInstance<IBilingualContentHandler>(contentHandler);

            _nestingContextsService.PushStates();

            parser.Initialize(stream, _dispatcher, _relationshipParserContext);

            // Relationship lookups during this parse resolve against the comments part rather than
            // the main document.
            parser.SetRelationshipFileProcessorToCurrentDocument("comments.xml");

            parser.Parse();

            // Teardown mirrors setup in reverse order: relationship source, then nesting states,
            // then the content handler.
            parser.ResetRelationshipFileProcessorToPreviousDocument();

            _nestingContextsService.PopStates();

            _switchCurrentInstanceService.SwitchBackToPreviousInstance<IBilingualContentHandler>();
        }
    }
}
