/*
 * Handles a slicer start tag in a worksheet's markup. It resolves the tag's relationship id
 * against the current sheet's relationships, records the slicer file's path relative to the
 * worksheet's directory in the shared slicer context, and then parses the slicer file. The path is
 * stored before parsing starts because SlicerRoute copies it onto each slicer while that file is
 * being read.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
    internal class SlicerRelationRoute: IRoute<Entity>
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly WorksheetRelationshipsContext _worksheetRelationshipsContext;
        private readonly SlicerParserContext _slicerParserContext;
        private readonly SlicersParser _slicersParser;

        public SlicerRelationRoute(ExcelParserContext excelParserContext,
            WorksheetRelationshipsContext worksheetRelationshipsContext,
            SlicerParserContext slicerParserContext,
            SlicersParser slicersParser)
        {
            _excelParserContext = excelParserContext;
            _worksheetRelationshipsContext = worksheetRelationshipsContext;
            _slicerParserContext = slicerParserContext;
            _slicersParser = slicersParser;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected, so each slicer element triggers one parse.
            if (!entity.LocalNameIs("slicer") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var slicerRelationship = GetSlicerRelationship(entity);
            StoreSlicerFileRelativePath(slicerRelationship);
            // The full target path is used to open the file, while only the relative form is kept
            // for metadata.
            _slicersParser.Parse(slicerRelationship.FullTargetPath);
        }

        private Relationship GetSlicerRelationship(Entity entity)
        {
            var relationshipToSlicerId = entity.GetAttributeByLocalName("id").Value;
            // Relationship ids are looked up per sheet, since the same id can appear in several
            // worksheets' relationship parts.
            var worksheetId = _excelParserContext.CurrentSheet.Reference.SheetId;
            return _worksheetRelationshipsContext.GetRelationship(worksheetId,
                relationshipToSlicerId);
        }

        private void StoreSlicerFileRelativePath(Relationship relationship)
        {
            // For a sheet path "xl/worksheets/sheet1.xml" and a target "../slicers/slicer1.xml",
            // this combines "xl/worksheets" with the target. The ".." segment stays in the stored
            // path, because Path.Combine does not resolve it.
            var workSheetRelativePath = Path.GetDirectoryName(_excelParserContext.CurrentSheet.Reference.RelativePath);
            var slicerFilePath = relationship.Target;
            _slicerParserContext.SlicerFilePathRelativeToWorksheet =
                Path.Combine(workSheetRelativePath, slicerFilePath);
        }
    }
}
