/*
 * Wraps a parser service that reads the input stream as UTF-8 and hands each parsed entity to the
 * dispatcher's Publish handler. Initialize must run before Parse or Pause, because it creates that
 * service. The relationship context it stores lets callers switch to a named document and back
 * again.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class DocumentParser
    {
        private Stream _input;
        private IDispatcher _dispatcher;

        private ParserService _parserService;
        private RelationshipParserContext _relationshipParserContext;

        public virtual void Initialize(Stream input, IDispatcher dispatcher, RelationshipParserContext relationshipParserContext)
        {
            _input = input;
            _dispatcher = dispatcher;

            _relationshipParserContext = relationshipParserContext;

            // Setup your readers
            _parserService = new ParserService();

            _parserService.Initialize(_input, System.Text.Encoding.UTF8);

            // Attach your listeners
            _parserService.EntityParsed += _dispatcher.Publish;
        }

        public virtual void Parse()
        {
            // Entities reach the dispatcher through the event subscribed in Initialize. Calling
            // this before Initialize throws on the null service.
            _parserService.Parse();
        }

        public virtual void Pause()
        {
            _parserService.Pause();
        }

        /// <summary>
        /// Points the shared relationship context at the named file. Pair it with the reset method
        /// below to return to the prior file.
        /// </summary>
        public virtual void SetRelationshipFileProcessorToCurrentDocument(string inputFileName)
        {
            _relationshipParserContext.SetCurrentParsedFile(inputFileName);
        }

        public virtual void ResetRelationshipFileProcessorToPreviousDocument()
        {
            _relationshipParserContext.ResetToPreviousParsedFileName();
        }
    }
}
