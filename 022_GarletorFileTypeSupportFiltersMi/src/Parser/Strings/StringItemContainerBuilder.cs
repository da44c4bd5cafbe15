/*
 * Turns one string item of a cell into a container of markup for translation. BuildContainer first
 * asks the paragraph formatting service whether the cell is left out by its color. If not, it adds
 * the item's plain text, or passes each run to AddRun. AddRun gets a formatting tag pair for the
 * run from the merger, fills the pair with the run's text through AddText, and merges it with the
 * previous pair when that pair is still the container's last item.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    /// <summary>
    /// Builds the markup of a string item (a shared or inline string) in the current cell: plain
    /// text in the paragraph's formatting, or a content formatting tag pair for each run that
    /// formats its text otherwise, adjacent tag pairs merged where they format alike. A cell left
    /// out by its text color gives a container that is not translatable. The tag pairs come from
    /// the merger, which builds them with the content formatting tag pair builder.
    /// </summary>
    internal class StringItemContainerBuilder
    {
        private readonly SymbolFontContext _symbolFontContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly RunPropertiesTagPairMerger _runPropertiesTagPairMerger;
        private readonly RunColorsTracker _runColorsTracker;
        private readonly TextToAbstractMarkupDataConverter _textToAbstractMarkupDataConverter;
        private readonly CellParagraphFormattingService _cellParagraphFormattingService;
        private readonly CellFormattingService _cellFormattingService;
        /// <summary>
        /// The last tag pair AddRun added; a merge is tried only against it. It is set to null
        /// whenever plain text goes in, so pairs with unformatted text between them are not merged.
        /// It is also cleared before and after each item, so nothing carries over to the next cell.
        /// </summary>
        private FormattingTagPair<RunProperties> _previousFormattingTagPair;

        public StringItemContainerBuilder(SymbolFontContext symbolFontContext, GarletorFrameworkService garletorFrameworkService,
            CfTagPairBuilder cfTagPairBuilder, RunPropertiesTagPairMerger runPropertiesTagPairMerger, RunColorsTracker runColorsTracker,
            TextToAbstractMarkupDataConverter textToAbstractMarkupDataConverter, CellParagraphFormattingService cellParagraphFormattingService,
            CellFormattingService cellFormattingService)
        {
            _symbolFontContext = symbolFontContext;
            _garletorFrameworkService = garletorFrameworkService;
            _runPropertiesTagPairMerger = runPropertiesTagPairMerger;
            _runColorsTracker = runColorsTracker;
            _textToAbstractMarkupDataConverter = textToAbstractMarkupDataConverter;
            _cellParagraphFormattingService = cellParagraphFormattingService;
            _cellFormattingService = cellFormattingService;
        }

        public CellContainer BuildContainer(StringItem stringItem)
        {
            var paragraphFormatting = _cellParagraphFormattingService.ProcessParagraphFormatting(stringItem);
            // A color skip at cell level ends the build before any text is read.
            if (paragraphFormatting.HasSkippedColor)
            {
                return CellContainer.CellLevelColorSkipped();
            }

            // This is the font of the cell whose formatting the service currently holds. It names
            // the font for plain text and stands in for runs that have no properties.
            var cellFont = _cellFormattingService.GetCurrentCellFormattingFont();
            var container = _garletorFrameworkService.CreateContainer();
            if (stringItem == null)
            {
                return new CellContainer(container, paragraphFormatting);
            }

            // An item without runs is one piece of text in the cell's font, added without any tag
            // pair.
            if (!stringItem.Runs.Any())
            {
                AddText(stringItem.Text, cellFont.Name, container);
                return new CellContainer(container, paragraphFormatting);
            }

            // The tracker and the merger keep state from run to run, and a previous pair left over
            // from the last item could be merged with this item's first pair, so all three are
            // reset here.
            _runColorsTracker.Reset();
            _runPropertiesTagPairMerger.ClearFormattingProperties();
            _previousFormattingTagPair = null;
            // This is computed once for the item. When it is true, runs without properties add
            // plain text instead of a tag pair of the cell font.
            var isCellFormattingAppliedEntirely = stringItem.IsCellFormattingAppliedEntirely();
            foreach (var run in stringItem.Runs)
            {
                AddRun(run, cellFont, isCellFormattingAppliedEntirely, container);
            }

            _previousFormattingTagPair = null;
            // This is checked only after every run. For example, if both runs of a two-run item
            // are in a skipped color, the markup just built is dropped and the item is not
            // translatable.
            if (_runColorsTracker.AllRunColorsSkipped)
            {
                return CellContainer.OverallRunColorsSkipped();
            }

            return new CellContainer(container, paragraphFormatting);
        }

        /// <summary>
        /// A run without properties is in the cell's font: where that is not the paragraph's
        /// formatting, it gets a tag pair of the cell's font. A run in a symbol font keeps its
        /// font in the symbol font context and its characters become placeholders.
        /// </summary>
        private void AddRun(RichTextRun run, Styles.Font cellFont, bool isCellFormattingAppliedEntirely, IAbstractMarkupDataContainer container)
        {
            // Runs with no text are not tracked for color, so they neither break a merge nor count
            // toward all colors being skipped.
            if (string.IsNullOrEmpty(run.Text))
            {
                return;
            }

            // The symbol font step below clears values from the run properties, so it works on the
            // clone.
            var runProperties = run.HasProperties
                ? (RunProperties)run.RunProperties.Clone()
                : isCellFormattingAppliedEntirely ? null : cellFont.ToRunProperties();
            _runColorsTracker.Track(runProperties?.Color ?? cellFont.Color);

            var fontName = runProperties?.FontName ?? cellFont.Name;
            // After the move, fontName still holds the symbol font for the converter; only the tag
            // pair loses the font values.
            if (fontName != null && SymbolFontsConstants.SymbolFonts.Contains(fontName) && runProperties != null)
            {
                MoveFontToSymbolFontContext(runProperties);
            }

            // Properties that held only font values are empty after the symbol font move, so the
            // run gives plain text.
            if (runProperties == null || runProperties.IsEmpty)
            {
                _previousFormattingTagPair = null;
                AddText(run.Text, fontName, container);
                return;
            }

            // The merger may give no tag pair for these properties; the run then goes in as plain
            // text.
            var formattingTagPair = _runPropertiesTagPairMerger.BuildFormattingTagPair(runProperties);
            if (formattingTagPair == null)
            {
                _previousFormattingTagPair = null;
                AddText(run.Text, fontName, container);
                return;
            }

            AddText(run.Text, fontName, formattingTagPair.TagPair);
            // A merge needs the previous pair to still be the container's last item. On a merge,
            // the merger's result is added instead of the new pair, and it becomes the pair the
            // next run is compared with.
            if (_previousFormattingTagPair != null && container.LastOrDefault() == _previousFormattingTagPair.TagPair &&
                _runPropertiesTagPairMerger.TryMergeAdjacentTagPairs(_previousFormattingTagPair, formattingTagPair, out var mergedTagPair))
            {
                _previousFormattingTagPair = mergedTagPair;
                container.Add(mergedTagPair.TagPair);
                return;
            }

            _previousFormattingTagPair = formattingTagPair;
            container.Add(formattingTagPair.TagPair);
        }

        private void MoveFontToSymbolFontContext(RunProperties runProperties)
        {
            // The context is cleared first, so values from an earlier symbol font run do not
            // linger where this run leaves them null.
            _symbolFontContext.Clear();
            _symbolFontContext.FontName = runProperties.FontName;
            _symbolFontContext.FontCharSet = runProperties.FontCharSet;
            _symbolFontContext.FontFamily = runProperties.FontFamily;
            _symbolFontContext.FontScheme = runProperties.FontScheme;
            runProperties.FontName = null;
            runProperties.FontCharSet = null;
            runProperties.FontFamily = null;
            runProperties.FontScheme = null;
        }

        private void AddText(string text, string fontName, IAbstractMarkupDataContainer container)
        {
            // The given container may be the cell's container or a tag pair; the converted items
            // are added to it in order.
            foreach (var markupData in _textToAbstractMarkupDataConverter.ConvertText(text, fontName))
            {
                container.Add(markupData);
            }
        }
    }
}
