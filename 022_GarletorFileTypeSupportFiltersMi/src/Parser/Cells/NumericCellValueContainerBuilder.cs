/*
 * Builds the translatable content container for a numeric cell from Cell.TranslatableNumericValue,
 * which NumericCellValueRoute fills. Paragraph formatting is checked first and may cut the build
 * short. Otherwise the text is converted into markup items using the current cell font and added
 * to a new framework container. That container is returned together with the paragraph formatting.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells
{
    internal class NumericCellValueContainerBuilder
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly CellParagraphFormattingService _cellParagraphFormattingService;
        private readonly CellFormattingService _cellFormattingService;
        private readonly TextToAbstractMarkupDataConverter _textToAbstractMarkupDataConverter;

        public NumericCellValueContainerBuilder(GarletorFrameworkService garletorFrameworkService,
            CellParagraphFormattingService cellParagraphFormattingService,
            CellFormattingService cellFormattingService,
            TextToAbstractMarkupDataConverter textToAbstractMarkupDataConverter)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _cellParagraphFormattingService = cellParagraphFormattingService;
            _cellFormattingService = cellFormattingService;
            _textToAbstractMarkupDataConverter = textToAbstractMarkupDataConverter;
        }

        public CellContainer BuildContainer(Cell cell)
        {
            // ProcessParagraphFormatting is passed null here. The result decides both whether to
            // stop early and which formatting travels with the returned container.
            CellParagraphFormatting cellParagraphFormatting =
                _cellParagraphFormattingService.ProcessParagraphFormatting(null);
            // When the formatting reports a skipped colour, a marker container is returned. In
            // that case no font lookup happens and no markup container is created.
            if (cellParagraphFormatting.HasSkippedColor)
            {
                return CellContainer.CellLevelColorSkipped();
            }

            var font = _cellFormattingService.GetCurrentCellFormattingFont();
            IAbstractMarkupDataContainer markupDataContainer = _garletorFrameworkService.CreateContainer();
            AddTextToContainer(cell.TranslatableNumericValue, font.Name, markupDataContainer);
            return new CellContainer(markupDataContainer, cellParagraphFormatting);
        }
        
        
        /// <summary>
        /// Items come back from the converter in sequence and are appended in that same order, so
        /// the container mirrors the converted text. An empty result leaves the container empty.
        /// </summary>
        private void AddTextToContainer(string text, string fontName, IAbstractMarkupDataContainer container)
        {
            var crossedList = _textToAbstractMarkupDataConverter.ConvertText(text, fontName);
            foreach (var markupData in crossedList)
            {
                container.Add(markupData);
            }
        }
    }
}
