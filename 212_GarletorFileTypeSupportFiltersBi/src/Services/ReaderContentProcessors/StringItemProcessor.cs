/*
 * Turns one shared-string item of a spreadsheet cell into bilingual markup held in a new segment.
 * Runs without their own properties take the cell's font, and then each run goes to ProcessRun.
 * ProcessRun puts plain text straight into the segment and puts formatted text into a new cf tag
 * pair. Each new tag pair is offered to the merger together with the tag pair kept from the
 * previous formatted run, so neighbouring runs with overlapping formatting share outer tag pairs.
 * At the end, a segment that holds only one tag pair is turned inside out.
 */
using CellType = DocumentFormat.OpenXml.Spreadsheet.CellType;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Constants;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Formatting;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors.Converters;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors
{
    internal class StringItemProcessor
    {
        private readonly StylesContext _stylesContext;
        private readonly SymbolFontContext _symbolFontContext;
        private readonly CfTagPairBuilder _cfTagPairBuilder;
        private readonly TextToAbstractMarkupDataConverter _textToAbstractMarkupDataConverter;
        private readonly RunPropertiesTagPairMerger _merger;
        /// <summary>
        /// Latest tag pair added for the current string item; it is shared across ProcessRun calls
        /// and reset at the end of ProcessStringItemContent so it does not carry into the next
        /// item.
        /// </summary>
        private FormattingTagPair _previousFormattingTagPair;
        private readonly FontColorMapper _fontColorMapper;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public StringItemProcessor(StylesContext stylesContext,
            SymbolFontContext symbolFontContext,
            CfTagPairBuilder cfTagPairBuilder,
            RunPropertiesTagPairMerger merger,
            TextToAbstractMarkupDataConverter textToAbstractMarkupDataConverter,
            FontColorMapper fontColorMapper,
            IGarletorFrameworkService garletorFrameworkService)
        {
            _stylesContext = stylesContext;
            _symbolFontContext = symbolFontContext;
            _cfTagPairBuilder = cfTagPairBuilder;
            _textToAbstractMarkupDataConverter = textToAbstractMarkupDataConverter;
            _merger = merger;
            _fontColorMapper = fontColorMapper;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public IAbstractMarkupData ProcessStringItemContent(StringItem stringItem, CellType cell,
            ISegmentPairProperties segmentPairProperties)
        {
            var segment = _garletorFrameworkService.CreateSegment(segmentPairProperties);
            var cellFont = GetFont(cell);
            // The runs are read from a Clone of the item, and the steps below change the runs they
            // are given through ApplyFont and by clearing symbol font attributes.
            foreach (var run in ((StringItem)stringItem.Clone()).Runs)
            {
                // The cell font is applied only to runs without properties, and only when it is
                // neither empty nor equal to Font.Default, so unstyled runs in default-font cells
                // stay as plain text with no tag pair.
                if (!run.HasProperties && !cellFont.IsEmpty && !cellFont.IsEqual(Font.Default))
                {
                    run.ApplyFont(cellFont);
                }
                ProcessRun(run, segment);
            }

            _previousFormattingTagPair = null;
            return TryExtractCfFromSegment(segment);
        }

        /// <summary>
        /// Processes a single run and adds it to the container that is provided.
        /// </summary>
        /// <param name="run"></param>
        /// <param name="segment"></param>
        private void ProcessRun(RichTextRun run, IAbstractMarkupDataContainer segment)
        {
            // The font name is read before the symbol-font step clears it, so the converter still
            // gets the symbol font name while the tag pair built below no longer carries it.
            var fontName = run.RunProperties?.FontName;
            if (fontName != null && SymbolFontsConstants.SymbolFonts.Contains(fontName))
            {
                MoveFontAttributesToSymbolFontContext(run.RunProperties);
            }
            if (run.HasProperties)
            {
                var formattingTagPair = _cfTagPairBuilder.CreateTagPairForRunProperties(run.RunProperties);
                // The text goes inside the new tag pair before the merge, because the merger moves
                // whole tag pairs or their contents. The pair is added to the segment only by
                // TryMergeWithPreviousTagPair.
                AddTextToContainer(run.Text, fontName, formattingTagPair);
                var formattingTagPairRunProperties = new FormattingTagPair(formattingTagPair, run.RunProperties);
                TryMergeWithPreviousTagPair(formattingTagPairRunProperties, segment);
                return;
            }

            AddTextToContainer(run.Text, fontName, segment);
        }

        private void MoveFontAttributesToSymbolFontContext(RunProperties runProperties)
        {
            // Only attributes that are set overwrite the symbol font context, so those missing on
            // this run keep whatever the context already holds; afterwards all four are removed
            // from the run.
            if (!string.IsNullOrEmpty(runProperties.FontName))
            {
                _symbolFontContext.FontName = runProperties.FontName;
            }
            if (runProperties.FontCharSet != null)
            {
                _symbolFontContext.FontCharSet = runProperties.FontCharSet;
            }
            if (runProperties.FontFamily != null)
            {
                _symbolFontContext.FontFamily = runProperties.FontFamily;
            }
            if (!string.IsNullOrEmpty(runProperties.FontScheme.ToString()))
            {
                _symbolFontContext.FontScheme = runProperties.FontScheme;
            }
            runProperties.FontName = null;
            runProperties.FontCharSet = null;
            runProperties.FontFamily = null;
            runProperties.FontScheme = null;
        }

        private void AddTextToContainer(string text, string fontName, IAbstractMarkupDataContainer container)
        {
            var dataList = _textToAbstractMarkupDataConverter.ConvertText(text, fontName);
            foreach(var data in dataList)
            {
                container.Add(data);
            }
        }

        private void TryMergeWithPreviousTagPair(FormattingTagPair formattingTagPair,
            IAbstractMarkupDataContainer segment)
        {
            // Every merge path removes the previous tag pair from its parent, so on a merge the
            // merged pair is appended and replaces it as the previous one; otherwise the new tag
            // pair is appended and becomes the previous one.
            if (_previousFormattingTagPair != null &&
                _merger.TryMergeAdjacentTagPairs(_previousFormattingTagPair, formattingTagPair, out var newTagPair))
            {
                _previousFormattingTagPair = newTagPair;
                segment.Add(newTagPair.TagPair);
            }
            else
            {
                _previousFormattingTagPair = formattingTagPair;
                segment.Add(formattingTagPair.TagPair);
            }
        }

        public Font GetFont(CellType cell)
        {
            return Font.FromCell(cell, _stylesContext, _fontColorMapper);
        }

        /// <summary>
        /// Extract CF from Segment in case the segment only consists of the CF
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        private static IAbstractMarkupData TryExtractCfFromSegment(IAbstractMarkupDataContainer segment)
        {
            // With exactly one item that is a tag pair, the tag pair leaves the segment, its items
            // move into the segment, and the segment goes inside it, so segment[cf[text]] becomes
            // cf[segment[text]]. Any other segment, empty ones included, is returned unchanged.
            if (segment.Count != 1 || !(segment[0] is ITagPair cf))
            {
                return (IAbstractMarkupData)segment;
            }

            cf.RemoveFromParent();
            cf.MoveAllItemsTo(segment);
            cf.Add((IAbstractMarkupData)segment);
            return cf;
        }

    }
}
