using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

#region


#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook
{
    /// <summary>
    ///     This route handles a single workbookPr tag which can exist in the workbook. The child elements of
    ///     the workbookPr tag are ignored and not translated either.
    ///     Example:
    ///     <workbookPr codeName="ThisWorkbook" defaultThemeVersion="124226" />
    /// </summary>
    internal class WorkbookPropertiesTagRoute : IRoute<Entity>
    {
        private readonly ExcelParserContext _excelParserContext;

        public WorkbookPropertiesTagRoute(ExcelParserContext excelParserContext)
        {
            _excelParserContext = excelParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("workbookPr"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // A missing attribute gives an empty string, so no null check is needed.
            var val = entity.GetAttributeValueOrEmpty("showObjects");

            // Only "none" sets the flag, and nothing here clears it once set.
            if (val == "none")
            {
                _excelParserContext.WorkbookProperties.HideAllObjects = true;
            }
        }
    }
}
