/*
 * Handles a worksheet's drawing element that refers to a drawing part. The relationship id is
 * resolved to the part's full target path through the current sheet's relationships. That path and
 * the sheet's relation type are stored in the drawing context, and the drawing is then parsed
 * immediately, while the worksheet is still being read.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class DrawingReferenceRoute : IRoute<Entity>
    {
        private const string IdAttribute = "id";

        private readonly ExcelParserContext _excelParserContext;
        private readonly WorksheetRelationshipsContext _relationshipsContext;
        private readonly DrawingContext _drawingContext;
        private readonly DrawingParser _drawingParser;

        public DrawingReferenceRoute(ExcelParserContext excelParserContext, WorksheetRelationshipsContext relationshipsContext, DrawingContext drawingContext, DrawingParser drawingParser)
        {
            _excelParserContext = excelParserContext;
            _relationshipsContext = relationshipsContext;
            _drawingContext = drawingContext;
            _drawingParser = drawingParser;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are skipped, as are drawing elements whose id attribute is missing a value
            // or empty.
            if (entity.IsEndTag() || !entity.LocalNameIs("drawing"))
            {
                return false;
            }

            // The lookup is by local name, so the namespace prefix on the id attribute does not
            // matter.
            var value = entity.GetAttributeByLocalName(IdAttribute).Value;
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            string relId = entity.GetAttributeByLocalName(IdAttribute).Value;
            string drawingFilePath = GetDrawingFilePath(relId);

            // The context is filled before Parse, so routes that run during drawing parsing can
            // read this drawing's path and the owning sheet's relation type.
            _drawingContext.DrawingFilePath = drawingFilePath;
            _drawingContext.CurrentSheetRelationType = _excelParserContext.CurrentSheet.Reference.RelationType;

            _drawingParser.Parse(drawingFilePath);
        }

        private string GetDrawingFilePath(string relId)
        {
            // Relationships are looked up per sheet by SheetId, so the same relationship id in two
            // sheets can resolve to different drawing files.
            uint owningSheetId = _excelParserContext.CurrentSheet.Reference.SheetId;

            var relationship = _relationshipsContext.GetRelationship(owningSheetId, relId);

            return relationship.FullTargetPath;
        }
    }
}
