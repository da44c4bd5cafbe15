/*
 * Chooses the font for the current cell: the font of the cell's format from StylesContext, or the
 * first styles font (index 0) when that format does not apply its font. When there is no font at
 * index 0, it falls back to Font.Default.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting
{
    internal class CellFormattingService
    {
        private readonly CellContext _cellContext;
        private readonly StylesContext _stylesContext;
        /// <summary>
        /// Cached on the first read of FirstFormattingFont and never reassigned, so later changes
        /// to StylesContext do not reach it.
        /// </summary>
        private Font _firstFormattingFont;

        public CellFormattingService(CellContext cellContext, StylesContext stylesContext)
        {
            _cellContext = cellContext;
            _stylesContext = stylesContext;
        }

        public Font FirstFormattingFont => _firstFormattingFont ?? (_firstFormattingFont = GetFirstFormattingFont());

        /// <summary>
        /// When the cell format does not apply its font, the first formatting font stands in rather than the
        /// format's own font.
        /// </summary>
        public Font GetCurrentCellFormattingFont()
        {
            var formatIndex = _cellContext.Cell.FormatIndex;
            var cellFormat = _stylesContext.GetCellFormat(formatIndex);

            // Example: a cell with FormatIndex 3 whose format has ApplyFont false gets font 0;
            // with any other ApplyFont value it gets format 3's Font, even if that is null.
            return (cellFormat.ApplyFont == false) ? FirstFormattingFont : cellFormat.Font;
        }

        private Font GetFirstFormattingFont()
        {
            if (!_stylesContext.TryGetFont(0, out var font))
            {
                return Font.Default;
            }

            return font;
        }
    }
}
