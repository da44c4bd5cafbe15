/*
 * Decides whether a paragraph inside a glossary docPart is processed. Every w:p entity is marked
 * handled on the parser context. Its tags are passed, with the reduced paragraph configuration, to
 * the active dispatch routes service only while the docPart type read so far is bbPlcHdr.
 * Paragraphs of other part types are therefore consumed without being dispatched.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.GlossaryDocument
{
    internal class ReducedParagraphDispatchRoute : IRoute<Entity>
    {
        #region Private fields

        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ParagraphReducedDispatchConfiguration _configuration;
        private readonly DocxParserContext _docxParserContext;
        private readonly GlossaryDocumentParserContext _glossaryParserContext;

        #endregion

        #region Constructor

        public ReducedParagraphDispatchRoute(ParagraphReducedDispatchConfiguration configuration,
          ActiveDispatchRoutesService activeDispatchRoutesService,
          DocxParserContext docxParserContext,
          GlossaryDocumentParserContext glossaryParserContext)
        {
            _configuration = configuration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _docxParserContext = docxParserContext;
            _glossaryParserContext = glossaryParserContext;
        }

        #endregion


        #region  IRoute impl.

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:p";
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            // CurrentlyReadType is set by DocPartTypeRoute. If no type has been stored, this
            // comparison is false and the paragraph is only marked handled.
            if (_glossaryParserContext.CurrentlyReadType == "bbPlcHdr")
            {
                _activeDispatchRoutesService.Process(entity.EntityType, _configuration);
            }
        }

        #endregion
    }
}
