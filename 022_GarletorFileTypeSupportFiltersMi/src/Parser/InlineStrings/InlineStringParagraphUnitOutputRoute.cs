/*
 * At the closing is tag, turns the string item collected for the inline string into a container.
 * When that container is translatable, it is output as paragraph unit content for the current
 * cell, together with the current sheet's relative path. The route reads the item that
 * InlineStringRoute started on the opening tag through the shared StringItemContext, so it relies
 * on that item still being current.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
    internal class InlineStringParagraphUnitOutputRoute : IRoute<Entity>
    {
        private readonly CellContext _cellContext;
        private readonly ExcelParserContext _excelParserContext;
        private readonly StringItemContext _stringItemContext;
        private readonly CellParagraphUnitOutputService _cellParagraphUnitOutputService;
        private readonly StringItemContainerBuilder _stringItemContainerBuilder;

        public InlineStringParagraphUnitOutputRoute(CellContext cellContext, ExcelParserContext excelParserContext,
            StringItemContext stringItemContext, CellParagraphUnitOutputService cellParagraphUnitOutputService, 
            StringItemContainerBuilder stringItemContainerBuilder)
        {
            _cellContext = cellContext;
            _excelParserContext = excelParserContext;
            _stringItemContext = stringItemContext;
            _cellParagraphUnitOutputService = cellParagraphUnitOutputService;
            _stringItemContainerBuilder = stringItemContainerBuilder;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the end tag qualifies; InlineStringRoute matches the start tag of is.
            var isInlineStringEndTagEntity = entity.IsEndTag() && entity.LocalNameIs("is");

            if (!isInlineStringEndTagEntity)
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var container = _stringItemContainerBuilder.BuildContainer(_stringItemContext.CurrentStringItem);
           
            // A container that is not translatable produces no output; the built container is
            // simply dropped.
            if (container.IsTranslatable())
            {
                var cell = _cellContext.Cell;
                // Read from the current sheet when the end tag is met, so CurrentSheet must
                // already refer to this sheet.
                var sheetRelativePath = _excelParserContext.CurrentSheet.Reference.RelativePath;

                _cellParagraphUnitOutputService.OutputParagraphUnitContent(cell, container.Container, sheetRelativePath);
            }
        }
    }
}
