/*
 * Closes a glossary docPart when its end tag arrives. The content collected in the parser's
 * current container is then either discarded or packaged as a default-text paragraph unit. The
 * name, type and paragraph positions it reads are stored on the shared
 * GlossaryDocumentParserContext by DocPartNameRoute, DocPartTypeRoute and
 * ParagraphPositionRecorderRoute. Those routes must therefore have run for the part before its end
 * tag is handled. Kept parts are appended to CollectedDefaultTextPlaceholders.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.GlossaryDocument;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.GlossaryDocument
{
    internal class DocPartEndRoute : IRoute<Entity>
    {
        #region Private fields

        private readonly GlossaryDocumentParserContext _context;
        private readonly DocxParserContext _docxParserContext;
        private readonly ContextInformationService _contextInformationService;
        private readonly SubParagraphUnitService _paragraphUnitService;

        #endregion

        #region Constructor

        public DocPartEndRoute(GlossaryDocumentParserContext context,
            DocxParserContext docxParserContext,
            ContextInformationService contextInformationService,
            SubParagraphUnitService paragraphUnitService)
        {
            _context = context;
            _docxParserContext = docxParserContext;
            _contextInformationService = contextInformationService;
            _paragraphUnitService = paragraphUnitService;
        }

        #endregion

        #region IRoute impl.

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:docPart" && entity.EntityType == EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            // Only parts with a non-blank name and the type bbPlcHdr are kept. For any other part,
            // such as one whose type is blank or some other value, the collected items are cleared
            // so they do not carry into later content.
            if (_context.CurrentlyReadName.IsNullOrWhiteSpace() ||
          _context.CurrentlyReadType.IsNullOrWhiteSpace() ||
          _context.CurrentlyReadType != "bbPlcHdr")
            {
                _docxParserContext.CurrentContainer.Clear();
                return;
            }

            var contextData = _contextInformationService.CreateContentControlDefaultTextContextData();
            var glossaryDocumentPart = new GlossaryDocumentPart
            {
                Name = _context.CurrentlyReadName,
                Type = _context.CurrentlyReadType,
                ExtractedContent = _paragraphUnitService.CreateCustomParagraphUnit(contextData)
            };
            // Metadata is set on the new unit before the container's items move into its source.
            // ClearCollectedData runs last because the part has already copied the name and type
            // it needs.
            SetMetadata(glossaryDocumentPart.ExtractedContent);

            _docxParserContext.CurrentContainer.MoveAllItemsTo(glossaryDocumentPart.ExtractedContent.Source);
            _context.CollectedDefaultTextPlaceholders.Add(glossaryDocumentPart);
            _context.ClearCollectedData();
        }

        #endregion

        /// <summary>
        /// Writes the recorded paragraph start and end positions as StartsAt and EndsAt, and marks
        /// the unit with DefaultTextParagraph set to bool.TrueString.
        /// </summary>
        private void SetMetadata(IParagraphUnit paragraphUnit)
        {
            paragraphUnit.SetDefaultContextMetadata("StartsAt", _context.CurrentParagraphStartPosition);
            paragraphUnit.SetDefaultContextMetadata("EndsAt", _context.CurrentParagraphEndPosition);
            paragraphUnit.SetDefaultContextMetadata("DefaultTextParagraph", bool.TrueString);
        }
    }
}
