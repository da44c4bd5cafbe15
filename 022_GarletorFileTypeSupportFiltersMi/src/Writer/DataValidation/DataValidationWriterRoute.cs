/*
 * Rewrites dataValidation elements of a worksheet using translated text stored in the shared
 * context. On a start or empty tag it reads sqref and picks the current worksheet's entries, or
 * the empty-string key when that sheet has none. When a matching DataValidation exists, it records
 * the current reference and sheet path in the context. It then overwrites the message attributes
 * that have non-empty values, writes the element, and marks the entity handled. End tags only
 * clear the recorded reference and path.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DataValidation
{
    internal class DataValidationWriterRoute : IRoute<Entity>
    {
        private readonly DataValidationWriterContext _dataValidationContext;
        private readonly WorksheetWriterContext _writerContext;
        private readonly DispatchContext _dispatchContext;
        /// <summary>
        /// Set by TryGetValue in each Handle call and read by SetAttributeValues afterwards; it is
        /// reset to null when the lookup fails.
        /// </summary>
        private DataValidation _dataValidationEntity;
        private readonly XlsxTextConversionService _conversionService;

        public DataValidationWriterRoute(DataValidationWriterContext dataValidationContext, WorksheetWriterContext writerContext, DispatchContext dispatchContext, XlsxTextConversionService conversionService)
        {
            _dataValidationContext = dataValidationContext;
            _writerContext = writerContext;
            _dispatchContext = dispatchContext;
            _conversionService = conversionService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "dataValidation";
        }

        public void Handle(Entity entity)
        {
            // The end tag is neither written nor marked handled here; only the current reference
            // and path are cleared.
            if (entity.IsEndTag())
            {
                _dataValidationContext.CurrentCellSequenceReference = null;
                _dataValidationContext.CurrentSheetRelativePath = null;
                
                return;
            }
            
            
            var cellSequenceReference = entity.GetAttributeValue("sqref");
            // Mirrors the paragraph route, which files validations without a sheet path under the
            // empty string.
            var relativeWorksheetPath = _dataValidationContext.DataValidationEntities
                .ContainsKey(_writerContext.RelativeWorksheetPath)
                    ? _writerContext.RelativeWorksheetPath
                    : string.Empty;

            if (!_dataValidationContext.DataValidationEntities.ContainsKey(relativeWorksheetPath) ||
                !_dataValidationContext.DataValidationEntities[relativeWorksheetPath].TryGetValue(cellSequenceReference,
                    out _dataValidationEntity))
            {
                // With no stored validation for this sqref, the entity is not marked handled.
                return;
            }

            // Kept in the shared context until the matching end tag clears them.
            _dataValidationContext.CurrentCellSequenceReference = cellSequenceReference;
            _dataValidationContext.CurrentSheetRelativePath = relativeWorksheetPath;
            SetAttributeValues(entity);
            Write(entity);
        }

        private void SetAttributeValues(Entity entity)
        {
            // Empty or null translated values leave the element's existing attribute untouched.
            if (!string.IsNullOrEmpty(_dataValidationEntity.ErrorTitle))
            {
                var value = _conversionService.ConvertBackwardForAttributeValue(_dataValidationEntity.ErrorTitle);
                entity.SetAttribute("errorTitle", value);
            }
            
            if (!string.IsNullOrEmpty(_dataValidationEntity.ErrorBody))
            {
                var value = _conversionService.ConvertBackwardForAttributeValue(_dataValidationEntity.ErrorBody);
                entity.SetAttribute("error", value);
            }
            if (!string.IsNullOrEmpty(_dataValidationEntity.PromptTitle))
            {
                var value = _conversionService.ConvertBackwardForAttributeValue(_dataValidationEntity.PromptTitle);
                entity.SetAttribute("promptTitle", value);
            }
            if (!string.IsNullOrEmpty(_dataValidationEntity.PromptBody))
            {
                // Only the prompt body has newlines encoded: "Line1\nLine2" becomes
                // "Line1_x000a_Line2" before the attribute conversion.
                var newLineReplacedByExcelSpecification = _dataValidationEntity.PromptBody?.Replace("\n", "_x000a_");
                var value = _conversionService.ConvertBackwardForAttributeValue(newLineReplacedByExcelSpecification);
                entity.SetAttribute("prompt", value);
            }
        }

        private void Write(Entity entity)
        {
            var writer = _writerContext.WorksheetWriter;
            var nameSpace = writer.GetSpreadsheetMLNamespace();
            // A start tag means the element has children, so it stays open; a self-closing element
            // is written back as an empty tag.
            if (entity.IsStartTag())
            {
                writer.WriteStartTag("dataValidation", nameSpace, entity.Attributes.ToArray());
            }
            else
            {
                writer.WriteEmptyTag("dataValidation", nameSpace, entity.Attributes.ToArray());
            }

            // Marks the dispatched entity as handled.
            _dispatchContext.SetEntityHandled();
        }
    }
}
