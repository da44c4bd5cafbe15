/*
 * Finds the header and then the footer parts in the extracted archive, and parses each with a
 * fresh DocumentParser that publishes through the shared dispatcher. Before each parse, the parser
 * context is told which kind of part and which file name is being processed. The parser's
 * relationship processor is pointed at that file and restored afterwards. The context's
 * header/footer metadata is reset after every file, so one file's metadata does not carry into the
 * next.
 */
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class HeaderAndFooterFileProcessorService
    {
        private readonly SharedContext _sharedContext;
        private readonly DocxParserProcessingContext _parserContext;
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly IFileService _fileService;
        private readonly IDispatcher _dispatcher;
        private DocumentParser _textParser;

        public HeaderAndFooterFileProcessorService(SharedContext sharedContext, 
            DocxParserProcessingContext parserContext,
            RelationshipParserContext relationshipParserContext,                                      
            IFileService fileService, 
            IDispatcher dispatcher)
        {
            _sharedContext = sharedContext;
            _parserContext = parserContext;
            _relationshipParserContext = relationshipParserContext;
            _fileService = fileService;
            _dispatcher = dispatcher;
        }

        /// <summary>
        /// Every header is parsed before any footer.
        /// </summary>
        public virtual void ProcessFiles()
        {
            ParseFiles("header");
            ParseFiles("footer");
        }

        /// <summary>
        /// The filter is a plain substring match on each path that GetFiles returns, so any path
        /// containing the word is taken. The same word is passed on as the file type.
        /// </summary>
        private void ParseFiles(string fileName)
        {
            var headerFiles = _fileService
                .GetFiles(_sharedContext.ExtractedArchivePath)
                .Where(f => f.Contains(fileName));

            foreach (var headerFile in headerFiles)
            {                
                ConfigureAndParseFile(headerFile, fileName);
                // Runs after each file so the next file's metadata is set fresh in
                // ConfigureAndParseFile.
                _parserContext.ResetHeaderOrFooterFileMeta();
            }
        }

        /// <summary>
        /// The metadata is set before parsing so handlers reached through the dispatcher can see
        /// it. The relationship processor is switched to this file's name before Parse and switched
        /// back after it.
        /// </summary>
        private void ConfigureAndParseFile(string filePath, string fileType)
        {            
            var fileStream = _fileService.Open(filePath);
            var fileNameWithExtension = Path.GetFileName(filePath);
            _parserContext.SetHeaderOrFooterFileMeta(fileType, fileNameWithExtension);
            
            _textParser = new DocumentParser();
            _textParser.Initialize(fileStream, _dispatcher, _relationshipParserContext);
            _textParser.SetRelationshipFileProcessorToCurrentDocument(fileNameWithExtension);
            _textParser.Parse();
            _textParser.ResetRelationshipFileProcessorToPreviousDocument();

        }        
    }
}
