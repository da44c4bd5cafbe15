/*
 * Parses the word\styles.xml file of an extracted Word archive when it exists. ParseFile checks
 * the path with the file service, opens the stream, and hands it to a new DocumentParser together
 * with the dispatcher and relationship context, so style elements are routed to whatever handlers
 * the dispatcher holds. Routes are cleared at the end of every call.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    /// <summary>
    /// Encapsulates the logic required for processing the "word\styles.xml" file from once extracted Word archive folder.
    /// </summary>
    internal class StyleFileProcessorService
    {
        #region Private Fields

        private readonly SharedContext _sharedContext;
        private readonly IFileService _fileService;
        private readonly IDispatcher _dispatcher; 
        private readonly RelationshipParserContext _relationshipParserContext;
        private DocumentParser _textParser;

        #endregion

        #region Ctor

        public StyleFileProcessorService(SharedContext sharedContext, IFileService fileService, IDispatcher dispatcher, RelationshipParserContext relationshipParserContext)
        {
            _sharedContext = sharedContext;
            _fileService = fileService;
            _dispatcher = dispatcher;
            _relationshipParserContext = relationshipParserContext;
        }

        #endregion

        /// <summary>
        /// Parses the styles file.
        /// </summary>
        public virtual void ParseFile()
        {
            string filePath = System.IO.Path.Combine(_sharedContext.ExtractedArchivePath, $@"word\styles.xml");
            
            // A missing styles file is skipped without error, leaving nothing parsed.
            if (_fileService.PathExists(filePath))
            {
                var sourceDataAsStream = _fileService.Open(filePath);
                _textParser = new DocumentParser();
                _textParser.Initialize(sourceDataAsStream, _dispatcher, _relationshipParserContext);
                _textParser.Parse();
            }

            // Runs whether or not the file existed, so the dispatcher always leaves this method
            // with no routes, and any later parser using it must register its own.
            _dispatcher.ClearRoutes();
        }
    }
}
