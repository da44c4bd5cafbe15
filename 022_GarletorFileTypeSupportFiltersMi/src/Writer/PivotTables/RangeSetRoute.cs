/*
 * Handles the start of each rangeSet element in a pivot cache definition. If the element has an id
 * attribute, the current cache's source is marked as an external consolidation and nothing is
 * written. Otherwise a clone is passed to the shared sheet reference updater. When the update
 * succeeds, the clone is written in the SpreadsheetML namespace and the entity is flagged as
 * handled. When it fails, nothing is written and the flag is left as it was.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class RangeSetRoute : IRoute<Entity>
    {
        private const string SpreadSheetMLNamespaceUri = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string IdAttribute = "id";

        private readonly PivotTableWriterContext _pivotTableWriterContext;
        private readonly PivotSourceSheetReferenceUpdater _pivotSourceSheetReferenceUpdater;

        public RangeSetRoute(
            PivotTableWriterContext pivotTableWriterContext,
            PivotSourceSheetReferenceUpdater pivotSourceSheetReferenceUpdater)
        {
            _pivotTableWriterContext = pivotTableWriterContext;
            _pivotSourceSheetReferenceUpdater = pivotSourceSheetReferenceUpdater;
        }

        public bool CanHandle(Entity entity)
        {
            // Only start tags whose local name is rangeSet are accepted. End tags and all other
            // elements go to other routes.
            if (!entity.LocalNameIs("rangeSet") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            if (SourceIsExternal(entity))
            {
                // In this case the element is neither written nor flagged as handled here.
                CurrentPivotCache().Source.SourceType = PivotCacheSourceTypes.ExternalConsolidation;
            }
            else
            {
                UpdateSheetReference(entity);
            }
        }

        private static bool SourceIsExternal(Entity entity)
        {
            // Matches on local name only, so an id attribute with any namespace prefix counts as
            // external.
            return entity.HasAttributeWithLocalName(IdAttribute);
        }

        private void UpdateSheetReference(Entity entity)
        {
            // The updater works on a clone, so the original entity stays unchanged if the update
            // does not succeed.
            var clone = entity.Clone();

            if (_pivotSourceSheetReferenceUpdater.TryUpdateSheetReferenceAndSetCacheSource(clone, CurrentPivotCache()))
            {
                // The flag is set before the write, and only on success. That tells the
                // surrounding dispatch that this route has already written the entity.
                _pivotTableWriterContext.IsEntityHandled = true;

                _pivotTableWriterContext.MarkupWriter.WriteEntity(clone, SpreadSheetMLNamespaceUri);
            }
        }

        private PivotCache CurrentPivotCache()
        {
            return _pivotTableWriterContext.CurrentPivotCache;
        }
    }
}
