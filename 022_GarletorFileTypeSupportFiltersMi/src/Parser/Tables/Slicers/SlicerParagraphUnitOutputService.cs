/*
 * Turns a parsed slicer into paragraph units and hands them to the bilingual content handler. A
 * caption unit carries the slicer caption as source text. A structure unit carries only metadata.
 * Both share the cache-related metadata, so each unit names the slicer cache's file and cache
 * name. The caption unit also adds the slicer file path and slicer name. Slicer.CacheDefinition
 * must be set before a captioned slicer or any structure unit is output, because both paths read
 * its fields.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
    internal class SlicerParagraphUnitOutputService
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        /// <summary>
        /// The handler is obtained through this delegate at each output call rather than stored, so
        /// every call uses whatever the delegate returns at that moment.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _contentHandler;

        public SlicerParagraphUnitOutputService(GarletorFrameworkService slFrameworkService, Func<IBilingualContentHandler> contentHandler)
        {
            _garletorFrameworkService = slFrameworkService;
            _contentHandler = contentHandler;
        }

        public void OutputParagraphUnitsForSlicerCaptions(TableSlicer slicer)
        {
            var slicerCaptionText = slicer.Caption;
            // A slicer with a null or empty caption yields no unit at all, so none of its metadata
            // is written on this path.
            if (string.IsNullOrEmpty(slicerCaptionText))
            {
                return;
            }

            var text = _garletorFrameworkService.CreateText(slicerCaptionText);
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit("garletor:caption");

            paragraphUnit.Source.Add(text);

            // Metadata is attached before the unit reaches the handler, so the handler receives it
            // complete.
            SetSlicerMetadata(paragraphUnit, slicer);

            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        public void OutputStructureParagraphUnitForSlicer(TableSlicer slicer)
        {
            // Unlike the caption unit, this depth-0 unit gets only the cache metadata, not the
            // slicer file path or slicer name.
            var structureParagraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit(depth: 0);
            SetSlicerCacheRelatedMetadata(structureParagraphUnit, slicer);
            _contentHandler().ProcessParagraphUnit(structureParagraphUnit);
        }

        private static void SetSlicerMetadata(IParagraphUnit captionParagraphUnit, TableSlicer slicer)
        {
            captionParagraphUnit.SetDefaultContextMetadata(SlicerConstants.SlicerFilePathRelativeToWorksheetMetaKey, slicer.SlicerFileRelativePath);
            captionParagraphUnit.SetDefaultContextMetadata(SlicerConstants.SlicerNameMetaKey, slicer.Name);
            SetSlicerCacheRelatedMetadata(captionParagraphUnit, slicer);
        }

        /// <summary>
        /// Also called for the structure unit despite the parameter name. The path and name keys
        /// are always written. The pivot table keys appear only when non-empty, so a cache with no
        /// pivot table name or sheet id yields just two keys.
        /// </summary>
        private static void SetSlicerCacheRelatedMetadata(IParagraphUnit captionParagraphUnit, TableSlicer slicer)
        {
            captionParagraphUnit.SetDefaultContextMetadata(SlicerConstants.SlicerCacheDefinitionFileMetaKey, slicer.CacheDefinition.FileRelativePath);
            captionParagraphUnit.SetDefaultContextMetadata(SlicerConstants.SlicerCacheNameMetaKey, slicer.CacheDefinition.Name);
            if (!string.IsNullOrEmpty(slicer.CacheDefinition.PivotTableName))
            {
                captionParagraphUnit.SetDefaultContextMetadata("PivotTableName", slicer.CacheDefinition.PivotTableName);
            } 
            if (!string.IsNullOrEmpty(slicer.CacheDefinition.PivotTableSheetId))
            {
                captionParagraphUnit.SetDefaultContextMetadata(SlicerConstants.PivotTableSheetRefMetaKey, slicer.CacheDefinition.PivotTableSheetId);
            }
        }
    }
}
