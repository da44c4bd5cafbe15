/*
 * Parses the relationship file of the part currently being parsed, at most once per part. It
 * locates the file in the extracted archive and, if it exists, runs a DocumentParser over it with
 * the shared dispatcher and the relationship parser context. The parse is bracketed by pushing and
 * popping nesting states that include the reference and comment contexts.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class RelationshipFilesProcessorService
    {
        private readonly SharedContext _sharedContext;
        private readonly IFileService _fileService;
        private readonly NestingContextsService _nestingContextsService;
        private readonly IDispatcher _dispatcher;
        private readonly RelationshipParserContext _relationshipParserContext;

        public RelationshipFilesProcessorService(
            RelationshipParserContext relationshipParserContext, 
            SharedContext sharedContext,
            IFileService fileService, 
            NestingContextsService nestingContextsService, 
            IDispatcher dispatcher)
        {
            _relationshipParserContext = relationshipParserContext;
            _sharedContext = sharedContext;
            _fileService = fileService;
            _nestingContextsService = nestingContextsService;
            _dispatcher = dispatcher;
        }

        public virtual void ProcessRelationshipsForCurrentParsedFile()
        {
            // Parts already marked as processed are skipped, so repeated calls for the same part
            // parse its relationships once.
            if (!_relationshipParserContext.RelationshipsAreProcessedForCurrentParsedFile)
            {
                Process();
            }
        }
        
        private void Process()
        {
            var fileName = _relationshipParserContext.CurrentParsedFileName;
            // Relationship files of parts in a subfolder (diagrams, charts) are named with their
            // "_rels" folder and resolved under "word\"; all others are resolved under "word\_rels\".
            var scrPath = fileName.Contains("_rels\\") ? "word\\" : "word\\_rels\\";
            // For example "document.xml.rels" resolves to the extracted folder plus
            // "word\_rels\document.xml.rels".
            var path = Path.Combine(_sharedContext.ExtractedArchivePath, scrPath, fileName);
            
            // A missing file returns without marking the part as processed, so a later call checks
            // again.
            if (!_fileService.GetFileInfo(path).Exists)
            {
                return;
            }

            var stream = _fileService.Open(path);
            var documentParser = new DocumentParser();

            // The push comes before parsing and the pop after the part is marked processed,
            // keeping the nesting states balanced around the relationship parse.
            _nestingContextsService.PushStatesWithReferenceContextIncludingComments();
            documentParser.Initialize(stream, _dispatcher, _relationshipParserContext);
            documentParser.Parse();
            _relationshipParserContext.AddCurrentParsedFileToProcessedFiles();
            _nestingContextsService.PopStatesWithReferenceContextIncludingComments();
        }
    }
}
