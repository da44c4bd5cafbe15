using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    /// <summary>
    /// Follows the text colors of the runs of a string item against the exclusion settings: a
    /// cell whose every run with text is in a color the settings skip (or not in the color they
    /// alone take in) is left out of the translation.
    /// </summary>
    internal class RunColorsTracker
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly FontColorMapper _fontColorMapper;
        private int _trackedRuns;
        private int _skippedRuns;

        public RunColorsTracker(ExcelParserContext excelParserContext, FontColorMapper fontColorMapper)
        {
            _excelParserContext = excelParserContext;
            _fontColorMapper = fontColorMapper;
        }

        /// <summary>
        /// True when at least one run was followed and all of them are in a skipped color.
        /// </summary>
        public bool AllRunColorsSkipped => _trackedRuns > 0 && _skippedRuns == _trackedRuns;

        public void Reset()
        {
            _trackedRuns = 0;
            _skippedRuns = 0;
        }

        /// <summary>
        /// Follows a run of text in the given color (null for a run without a color of its own,
        /// which is automatic).
        /// </summary>
        public void Track(FontColor runColor)
        {
            _trackedRuns++;
            if (IsSkippedColor(runColor ?? new FontColor { Auto = true }))
            {
                _skippedRuns++;
            }
        }

        private bool IsSkippedColor(FontColor color)
        {
            var exclusionSettings = _excelParserContext.Settings.ExclusionSettings;
            if (!exclusionSettings.SkipCellBasedOnTextColor && !exclusionSettings.IncludeCellBasedOnTextColor)
            {
                return false;
            }

            var isSettingsColor = ColorUtils.FromRgb(exclusionSettings.SkipCellTextColor).ToArgb() == _fontColorMapper.MapFontColorToDrawingColor(color).ToArgb();
            return exclusionSettings.SkipCellBasedOnTextColor ? isSettingsColor : !isSettingsColor;
        }
    }
}
