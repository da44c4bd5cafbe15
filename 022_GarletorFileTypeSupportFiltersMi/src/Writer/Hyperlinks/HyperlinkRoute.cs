/*
 * Rewrites each hyperlink start element while a worksheet is written. Handle clones the element
 * and looks up the Hyperlink that the paragraph-unit route stored in HyperlinksContext for the
 * current worksheet path and the element's "ref". When one is found, the element's relationship id
 * is copied onto it and its translated tooltip is set on the clone. The clone's "location"
 * attribute may then be rewritten through the sheet-name formula updater. Finally the clone is
 * written and the entity is marked handled in the dispatch context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Hyperlinks
{
    internal class HyperlinkRoute : IRoute<Entity>
    {
        private readonly HyperlinksContext _hyperlinksContext;
        private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly DispatchContext _dispatchContext;
        private readonly SheetNameFormulaUpdater _sheetNameFormulaUpdater;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public HyperlinkRoute(HyperlinksContext hyperlinksContext, WorksheetWriterContext worksheetWriterContext, DispatchContext dispatchContext, SheetNameFormulaUpdater sheetNameFormulaUpdater,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _hyperlinksContext = hyperlinksContext;
            _worksheetWriterContext = worksheetWriterContext;
            _dispatchContext = dispatchContext;
            _sheetNameFormulaUpdater = sheetNameFormulaUpdater;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // Only start tags whose local name is "hyperlink" are taken; end tags are left to
            // other routes.
            if (!entity.LocalNameIs("hyperlink") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Attributes are changed only on the clone that gets written; the original entity is
            // only read.
            var writtenEntity = entity.Clone();
            var hyperlink = GetHyperlink(entity);

            if (hyperlink != null)
            {
                // The source element's relationship id is stored on the shared Hyperlink, where
                // other users of HyperlinksContext can read it.
                SetRelationshipId(entity, hyperlink);
                UpdateTooltip(writtenEntity, hyperlink);
            }

            // The location is updated even when no stored hyperlink matches the element.
            UpdateLocation(writtenEntity);
            WriteUpdatedHyperlink(writtenEntity);
        }

        private Hyperlink GetHyperlink(Entity entity)
        {
            var worksheetRelativePath = _worksheetWriterContext.RelativeWorksheetPath;
            var referenceId = entity.GetAttributeValue("ref");
            var reference = Hyperlink.ParseReference(referenceId);
            return _hyperlinksContext.GetHyperlink(worksheetRelativePath, reference);
        }

        private static void SetRelationshipId(Entity entity, Hyperlink hyperlink)
        {
            // The attribute is matched by local name only, whatever its namespace prefix.
            string entityId = entity.GetAttributeByLocalName("id").Value;
            if (!string.IsNullOrEmpty(entityId))
            {
                // An empty id leaves the hyperlink's relationship id unchanged.
                hyperlink.Relationship.Id = entityId;
            }
        }
        
        private static void UpdateTooltip(Entity writtenEntity, Hyperlink hyperlink)
        {
            // A null tooltip keeps the element's original tooltip attribute; an empty string still
            // overwrites it.
            if (hyperlink.Tooltip == null)
            {
                return;
            }
            
            writtenEntity.SetAttribute("tooltip", hyperlink.Tooltip);
        }

        private void UpdateLocation(Entity writtenEntity)
        {
            var location = writtenEntity.GetAttributeValue("location");
            if (string.IsNullOrEmpty(location))
            {
                return;
            }

            // The location is converted forward so the updater sees plain text, and its result is
            // converted back before being stored as an attribute; if the update fails, the
            // attribute stays as it was.
            string forwardLocation = _xlsxTextConversionService.ConvertForwardForAttributeValue(location);
            if (_sheetNameFormulaUpdater.TryUpdateReferenceWithSheetNameFormula(forwardLocation,
                out var updatedLocation))
            {
                var convertedUpdatedLocation = _xlsxTextConversionService.ConvertBackwardForAttributeValue(updatedLocation);
                writtenEntity.SetAttribute("location", convertedUpdatedLocation);
            }
        }

        private void WriteUpdatedHyperlink(Entity writtenEntity)
        {
            // The entity is marked handled in the shared dispatch context before the rewritten
            // clone is written.
            _dispatchContext.SetEntityHandled();

            var sml = _worksheetWriterContext.WorksheetWriter.GetSpreadsheetMLNamespace();

            _worksheetWriterContext.WorksheetWriter.WriteEntity(writtenEntity, sml);
        }          
    }
}
