/*
 * Works out the paragraph-level formatting for the current cell and decides whether its text color
 * excludes it under the exclusion settings. ProcessParagraphFormatting picks a font and finds one
 * color shared by all runs. It tests that color against the skip and include settings, and only
 * then maps the font into a formatting group. Along the way it writes shared state:
 * ParagraphUnitContext.ParagraphFormatting and the current cell's IsCellFormattingAppliedEntirely
 * flag.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;
using Font = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles.Font;
using FontColor = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles.FontColor;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting
{
    internal class CellParagraphFormattingService
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly ExcelParserContext _excelParserContext;
        private readonly CellContext _cellContext;
        private readonly StylesContext _stylesContext;
        private readonly FormattingMapper _formattingMapper;
        private readonly FontColorMapper _fontColorMapper;
        private readonly CellFormattingService _cellFormattingService;
        /// <summary>
        /// Set by DetermineParagraphFormattingFont on each ProcessParagraphFormatting call and read
        /// by SetParagraphFormatting later in the same call.
        /// </summary>
        private Font _paragraphFormattingFont;

        public CellParagraphFormattingService(ParagraphUnitContext paragraphUnitContext, ExcelParserContext excelParserContext, 
            CellContext cellContext, StylesContext stylesContext, FormattingMapper formattingMapper,
            FontColorMapper fontColorMapper, CellFormattingService cellFormattingService)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _excelParserContext = excelParserContext;
            _cellContext = cellContext;
            _stylesContext = stylesContext;
            _formattingMapper = formattingMapper;
            _fontColorMapper = fontColorMapper;
            _cellFormattingService = cellFormattingService;
        }

        public CellParagraphFormatting ProcessParagraphFormatting(StringItem stringItem = null)
        {
            // Cleared first so an early return leaves no formatting from a previous cell in the
            // shared context.
            _paragraphUnitContext.ParagraphFormatting = null;
            // A null string item counts as formatting applied entirely, so the cell format's font
            // is used.
            DetermineParagraphFormattingFont(stringItem?.IsCellFormattingAppliedEntirely() ?? true);

            // Reached only when the chosen font is null; the result then carries neither
            // formatting nor the skipped flag.
            if (_paragraphFormattingFont == null)
            {
                return new CellParagraphFormatting();
            }

            var exclusionSettings = _excelParserContext.Settings.ExclusionSettings;
            var commonColor = GetCommonColorForRuns(stringItem);
            if (ParagraphFormattingFontHasExcludedColor(exclusionSettings, commonColor) 
                || ParagraphFormattingDoesNotHaveIncludedColor(exclusionSettings, commonColor))
            {
                // A skipped cell gets no formatting group, and the context's formatting stays
                // null.
                return new CellParagraphFormatting {HasSkippedColor = true};
            }

            SetParagraphFormatting();
            return new CellParagraphFormatting {ParagraphFormatting = _paragraphUnitContext.ParagraphFormatting};
        }

        private FontColor GetCommonColorForRuns(StringItem stringItem)
        {
            var cellFormattingFont = _cellFormattingService.GetCurrentCellFormattingFont();
            var defaultColor = GetFirstFormattingFont().Color ?? new FontColor { Auto = true };

            // With no runs, the cell font's color is used; failing that, the default is used,
            // which is font 0's color or an Auto color when font 0 has none.
            if (stringItem == null || !stringItem.Runs.Any())
            {
                return cellFormattingFont.Color ?? defaultColor;
            }

            FontColor commonColor = null;
            var isFirstRun = true;
            foreach (var richTextRun in stringItem.Runs)
            {
                // A run with properties falls back to the default color; a run without properties
                // takes the cell font's color, which may be null.
                var runColor = (richTextRun.HasProperties)
                    ? richTextRun.RunProperties.Color ?? defaultColor
                    : cellFormattingFont.Color;

                if (isFirstRun)
                {
                    commonColor = runColor;
                    isFirstRun = false;
                }
                else if (!Equals(commonColor, runColor))
                {
                    // Static Equals treats two nulls as equal. Example: runs red, red give red;
                    // runs red, blue give null, meaning there is no common color.
                    return null;
                }
            }

            return commonColor;
        }

        private void DetermineParagraphFormattingFont(bool isCellFormattingAppliedEntirely)
        {
            _cellContext.Cell.IsCellFormattingAppliedEntirely = isCellFormattingAppliedEntirely;

            // When runs carry their own formatting, the paragraph takes the first styles font
            // instead of the cell format's font.
            _paragraphFormattingFont = isCellFormattingAppliedEntirely
                ? _cellFormattingService.GetCurrentCellFormattingFont()
                : GetFirstFormattingFont();
        }

        private bool ParagraphFormattingFontHasExcludedColor(ExclusionSettings exclusionSettings, FontColor commonColor)
        {
            if (!exclusionSettings.SkipCellBasedOnTextColor)
            {
                return false;
            }

            // A null common color means the runs disagree; neither color check then excludes the
            // cell.
            if (commonColor == null)
            {
                return false;
            }

            var color = _fontColorMapper.MapFontColorToDrawingColor(commonColor);
            // The colors are compared as ToArgb integers, with the configured color built from its
            // RGB setting.
            return ColorUtils.FromRgb(exclusionSettings.SkipCellTextColor).ToArgb() == color.ToArgb();
        }

        private bool ParagraphFormattingDoesNotHaveIncludedColor(ExclusionSettings exclusionSettings, FontColor commonColor)
        {
            if (!exclusionSettings.IncludeCellBasedOnTextColor)
            {
                return false;
            }

            if (commonColor == null)
            {
                return false;
            }

            var color = _fontColorMapper.MapFontColorToDrawingColor(commonColor);
            // True when the mapped color differs, which makes ProcessParagraphFormatting skip the
            // cell.
            return ColorUtils.FromRgb(exclusionSettings.SkipCellTextColor).ToArgb() != color.ToArgb();
        }

        private void SetParagraphFormatting()
        {
            // The font becomes run properties and then a formatting group;
            // ProcessParagraphFormatting returns the same object stored here.
            var paragraphFormatting = _formattingMapper.MapToFormattingGroup(_paragraphFormattingFont.ToRunProperties());
            _paragraphUnitContext.ParagraphFormatting = paragraphFormatting;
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
