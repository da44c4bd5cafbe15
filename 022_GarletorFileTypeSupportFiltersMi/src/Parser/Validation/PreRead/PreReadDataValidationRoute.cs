/*
 * Records data validation rules while a worksheet's markup is pre-read. The route accepts only
 * "dataValidation" entities. A start tag registers each of its sqref references under the current
 * sheet's name in the context's shared DataValidationInfo, and opens a current DataValidation
 * carrying the rule type. The matching end tag clears it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead
{
    internal class PreReadDataValidationRoute : IRoute<Entity>
    {
        private readonly ExcelParserContext _context;
        private readonly DataValidationParserInfo _dataValidationParserInfo;

        public PreReadDataValidationRoute(ExcelParserContext context)
        {
            _context = context;
            _dataValidationParserInfo = _context.DataValidationInfo;
        }

        public bool CanHandle(Entity entity)
        {
            if (entity.Name != "dataValidation")
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Clearing on the end tag stops later entities from being attached to a validation
            // that has closed.
            if (entity.IsEndTag())
            {
                _dataValidationParserInfo.CurrentDataValidationEntity = null;
                return;
            }

            var reference = entity.GetAttributeValue("sqref");
            // Without sqref nothing is registered and the current validation is left as it was.
            if (reference == null)
            {
                return;
            }

            var type = entity.GetAttributeValue("type");
            HandleReference(reference);
            _dataValidationParserInfo.CurrentDataValidationEntity = new DataValidation { Type = type };
        }

        private void HandleReference(string reference)
        {
            // sqref may hold several space-separated references; "A1 B2:C5" is added as two
            // entries.
            var references = reference.Split(' ');
            // The context's CurrentSheet must already be set before a dataValidation start tag is
            // handled.
            var sheetName = _context.CurrentSheet.Reference.Name;
            foreach (var refer in references)
            {
                _context.DataValidationInfo.AddCellAndCellRange(refer, sheetName);
            }
        }
    }
}
