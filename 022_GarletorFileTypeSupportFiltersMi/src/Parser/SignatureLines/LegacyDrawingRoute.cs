/*
 * Follows a worksheet's legacyDrawing element to its drawing part: the element's relationship id
 * is looked up among the current sheet's relationships, and the resulting target path is handed to
 * the legacy drawing parser.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines
{
    internal class LegacyDrawingRoute : IRoute<Entity>
    {
        private const string IdAttribute = "r:id";

        private readonly ExcelParserContext _excelParserContext;
        private readonly WorksheetRelationshipsContext _relationshipsContext;
        private readonly LegacyDrawingParser _legacyDrawingParser;

        public LegacyDrawingRoute(ExcelParserContext excelParserContext, WorksheetRelationshipsContext relationshipsContext, LegacyDrawingParser legacyDrawingParser)
        {
            _excelParserContext = excelParserContext;
            _relationshipsContext = relationshipsContext;
            _legacyDrawingParser = legacyDrawingParser;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the opening legacyDrawing element is taken; its end tag is declined so the part
            // is not parsed a second time.
            if (entity.IsEndTag() || !entity.LocalNameIs("legacyDrawing"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var id = entity.GetAttributeValue(IdAttribute);
            // An element without an r:id value, or with an empty one, is skipped and no file is
            // parsed.
            if(string.IsNullOrEmpty(id))
            {
                return;
            }

            var legacyDrawingFilePath = GetLegacyDrawingFilePath(id);
            _legacyDrawingParser.Parse(legacyDrawingFilePath);
        }

        /// <summary>
        /// The lookup pairs the current sheet's SheetId with the id, since relationship ids such as
        /// rId1 are scoped per part and can repeat across sheets.
        /// </summary>
        private string GetLegacyDrawingFilePath(string relId)
        {
            uint sheetId = _excelParserContext.CurrentSheet.Reference.SheetId;
            Relationship relationship = _relationshipsContext.GetRelationship(sheetId, relId);
            return relationship.FullTargetPath;
        }
    }
}
