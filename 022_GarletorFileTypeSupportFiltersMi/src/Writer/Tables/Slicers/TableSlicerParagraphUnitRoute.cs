/*
 * Collects translated slicer data from paragraph units before the slicer parts are written. A unit
 * whose metadata carries a slicer file path becomes a TableSlicer holding the slicer name, its
 * translated caption and its cache definition. A unit carrying only a cache definition file path
 * becomes a stored cache definition. Both end up in the shared SlicersWriterContext, where
 * SlicerRoute and SlicerCacheDefinitionRoute look them up by name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.Slicers
{
    class TableSlicerParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly SlicersWriterContext _slicersWriterContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

        public TableSlicerParagraphUnitRoute(SlicersWriterContext slicersWriterContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _slicersWriterContext = slicersWriterContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            // Accepts every paragraph unit; units without slicer metadata pass through Handle with
            // no effect.
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            var slicerFileRelativePath = paragraphUnit.GetDefaultContextMetadata(SlicerConstants.SlicerFilePathRelativeToWorksheetMetaKey);
            // The slicer branch returns early, but its cache definition is still stored, by
            // AddSlicer.
            if (!string.IsNullOrEmpty(slicerFileRelativePath))
            {
                ExtractSlicer(slicerFileRelativePath, paragraphUnit);
                return;
            }
            var cacheDefinitionPath = paragraphUnit.GetDefaultContextMetadata(SlicerConstants.SlicerCacheDefinitionFileMetaKey);
            // Units with neither metadata key are ignored.
            if (!string.IsNullOrEmpty(cacheDefinitionPath))
            {
                ExtractSlicerCacheDef(paragraphUnit);   
            }
        }

        private void ExtractSlicerCacheDef(IParagraphUnit paragraphUnit)
        {
            var cacheDefinition = ExtractSlicerCache(paragraphUnit);
            _slicersWriterContext.StoreSlicerCacheDefinitions(cacheDefinition);
        }

        private void ExtractSlicer(string slicerFileRelativePath, IParagraphUnit paragraphUnit)
        {
            var tableSlicer = new TableSlicer
            {
                SlicerFileRelativePath = slicerFileRelativePath,
                Name = paragraphUnit.GetDefaultContextMetadata(SlicerConstants.SlicerNameMetaKey),
                Caption = _paragraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(paragraphUnit),
                CacheDefinition = ExtractSlicerCache(paragraphUnit)
            };
            _slicersWriterContext.AddSlicer(tableSlicer);
        }

        private static SlicerCacheDefinition ExtractSlicerCache(IParagraphUnit paragraphUnit)
        {
            return new SlicerCacheDefinition
            {
                Name = paragraphUnit.GetDefaultContextMetadata(SlicerConstants.SlicerCacheNameMetaKey),
                FileRelativePath = paragraphUnit.GetDefaultContextMetadata(SlicerConstants.SlicerCacheDefinitionFileMetaKey),
                PivotTableName = paragraphUnit.GetDefaultContextMetadata("PivotTableName"),
                PivotTableSheetId = paragraphUnit.GetDefaultContextMetadata(SlicerConstants.PivotTableSheetRefMetaKey)
            };
        }
    }
}
