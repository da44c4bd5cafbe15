/*
 * Runs once per worksheet during post-processing and turns each pivot table relationship of that
 * sheet into a pivot table entry on the sheet's grid. For every relationship of the pivot table
 * type, Handle prepares a new table in the shared PivotTableParserContext and stamps it with the
 * sheet's path and id. It then records where the definition part lives relative to the sheet and
 * passes the definition's full path to PivotTableDefinitionParser. Only after that parse does
 * AddToGrid decide whether to keep the table, so the steps must run in the order prepare, parse,
 * add.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    internal class PivotTablesRoute : IRoute<PostProcessWorksheet>
    {
        /// <summary>
        /// Open Packaging Conventions relationship type that marks a sheet's link to a pivot table
        /// definition part.
        /// </summary>
        private const string PivotTableDefinitionRelationType =
            "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotTable";

        private readonly ExcelParserContext _excelParserContext;
        private readonly WorksheetRelationshipsContext _relationshipsContext;
        private readonly PivotTableParserContext    _pivotTableParserContext;
        private readonly PivotTableDefinitionParser _pivotTableDefinitionParser;

        public PivotTablesRoute(ExcelParserContext excelParserContext,
            WorksheetRelationshipsContext relationshipsContext, 
            PivotTableParserContext pivotTableParserContext,
            PivotTableDefinitionParser pivotTableDefinitionParser)
        {
            _excelParserContext         = excelParserContext;
            _relationshipsContext       = relationshipsContext;
            _pivotTableParserContext    = pivotTableParserContext;
            _pivotTableDefinitionParser = pivotTableDefinitionParser;
        }

        public bool CanHandle(PostProcessWorksheet postProcessWorksheet)
        {
            // No filter is applied: every post-processed worksheet is checked, and a sheet without
            // pivot table relationships just gives an empty loop.
            return true;
        }

        public void Handle(PostProcessWorksheet postProcessWorksheet)
        {
            var reference = postProcessWorksheet.Reference;
            var sheetId   = reference.SheetId;

            var pivotTableDefinitionRelationships = _relationshipsContext.GetRelationshipsByType(sheetId, PivotTableDefinitionRelationType);

            foreach(var relationship in pivotTableDefinitionRelationships)
            {
                var newPivotTable      = _pivotTableParserContext.PrepareNewPivotTable();
                newPivotTable.SheetRelativePath = reference.RelativePath;
                // The table keeps the sheet id as a string, so the id is converted here.
                newPivotTable.SheetId           = sheetId.ToString();

                ProcessPivotTableDefinition(relationship, reference.RelativePath);

                AddToGrid(newPivotTable);
            }
        }

        private void ProcessPivotTableDefinition(Relationship relationship, string sheetRelativePath)
        {
            StoreTableDefinitionFileRelativePath(relationship, sheetRelativePath);

            _pivotTableDefinitionParser.Parse(relationship.FullTargetPath);
        }

        private void AddToGrid(PivotTable pivotTable)
        {
            // A table still not defined after its definition was parsed is dropped and never
            // reaches the grid.
            if(!pivotTable.IsDefined)
            {
                return;
            }

            _excelParserContext.CurrentSheet.Grid.StoreElement(pivotTable);
        }

        private void StoreTableDefinitionFileRelativePath(Relationship relationship, string sheetRelativePath)
        {
            // This writes to whatever pivot table the context currently holds, not to a table
            // passed in. The relationship target is resolved against the sheet's relative path.
            _pivotTableParserContext.CurrentPivotTable.TableDefinitionFileRelativePath = ArchivePaths.RelativePathToRelatedFile(sheetRelativePath, relationship.Target);
        }
    }
}
