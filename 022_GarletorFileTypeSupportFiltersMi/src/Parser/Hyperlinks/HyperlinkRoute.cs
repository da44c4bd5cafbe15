using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Hyperlinks
{
    /// <summary>
    /// This route is responsible for reading in a worksheet's hyperlinks and storing them.
    /// The route itself handles hyperlink elements which have a direct cell reference, e.g. A1.
    /// The dispatch route handles the more complex cases, i.e. those with a range of cells.
    /// </summary>
    internal class HyperlinkRoute: IRoute<Entity>
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly WorksheetRelationshipsContext _worksheetRelationshipsContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;
        private readonly CellRangeVisibilityChecker _cellRangeVisibilityChecker;

        public HyperlinkRoute(
            ExcelParserContext excelParserContext,
            WorksheetRelationshipsContext worksheetRelationshipsContext,
            XlsxTextConversionService xlsxTextConversionService,
            CellRangeVisibilityChecker cellRangeVisibilityChecker)
        {
            _excelParserContext = excelParserContext;
            _worksheetRelationshipsContext = worksheetRelationshipsContext;
            _xlsxTextConversionService = xlsxTextConversionService;
            _cellRangeVisibilityChecker = cellRangeVisibilityChecker;
        }

        /// <summary>
        /// <inheritdoc cref="CanHandle"/>
        /// </summary>
        /// <param name="entity">The entity to check. We check for a hyperlinks start tag.</param>
        /// <returns>Whether or not this entity is a valid start hyperlink entity.</returns>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("hyperlink") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This validates the hyperlink is valid, extracts information about it, and then applies it to the specific
        /// grid element representing the cell. (Thus, when reading each cell we return a collection of hyperlinks,
        /// each of which only contain a single cell reference. This is necessary due to the custom garletor:hyperlink
        /// paragraph units we create.)
        /// </summary>
        /// <param name="entity"></param>
        public void Handle(Entity entity)
        {
            var hyperlink = new Hyperlink();

            // The reference must be set first, because the hidden status is derived from its
            // covered cells.
            ExtractCellReference(entity, hyperlink);
            SetHiddenStatus(hyperlink);
            ExtractRelationship(entity, hyperlink);
            ExtractTooltip(entity, hyperlink);
            // The sheet path is recorded so that hyperlinks from different sheets with the same
            // reference stay distinct.
            hyperlink.SheetRelativePath = _excelParserContext.CurrentSheet.Reference.RelativePath;

            _excelParserContext.CurrentSheet.Grid.StoreElement(hyperlink);
        }

        private static void ExtractCellReference(Entity entity, Hyperlink hyperlink)
        {
            string cellReference = entity.GetAttributeValue("ref");
            hyperlink.SetReference(cellReference);
        }

        private void SetHiddenStatus(Hyperlink hyperlink)
        {
            var refCoveredCells = hyperlink.Reference.CoveredCells;
            // Only the start and end cells are passed to the merged-range check.
            var rangeRefOnly = new CellRange(refCoveredCells.StartCell, refCoveredCells.EndCell);

            // A range inside a visible merged range is never treated as hidden, even if its column
            // or rows are hidden.
            bool isInMergedRangeAndVisible = _excelParserContext.IsInVisibleMergedRange(rangeRefOnly);

            // treat hyperlink as visible if no start or end cell is hidden
            hyperlink.IsHidden = !isInMergedRangeAndVisible &&
                (_excelParserContext.IsHiddenColumn(hyperlink.TopLeftCellReference.ColumnReference)
                || _cellRangeVisibilityChecker.AreRowsInRangeHidden(refCoveredCells.StartCell, refCoveredCells.EndCell));
        }

        private void ExtractRelationship(Entity entity, Hyperlink hyperlink)
        {
            // The id is read by local name, so its namespace prefix does not matter.
            string relId = entity.GetAttributeByLocalName("id").Value;
            // A hyperlink may not have a relationship, e.g. within the same workbook (which is why
            // we need a new hyperlink type in sdlxliff - internalHyperlink)
            if (!string.IsNullOrEmpty(relId))
            {
                // Relationships are looked up per sheet, since the same id can appear in different
                // sheets.
                uint sheetId = _excelParserContext.CurrentSheet.Reference.SheetId;
                hyperlink.Relationship = _worksheetRelationshipsContext.GetRelationship(sheetId, relId);
            }
        }

        private void ExtractTooltip(Entity entity, Hyperlink hyperlink)
        {
            string metadataAttributeValue = entity.GetAttributeValue("tooltip");
            if (!string.IsNullOrEmpty(metadataAttributeValue))
            {
                // The tooltip is stored after attribute-value text conversion, not as raw
                // attribute text.
                hyperlink.Tooltip = _xlsxTextConversionService.ConvertForwardForAttributeValue(metadataAttributeValue);
            }
        }
    }
}
