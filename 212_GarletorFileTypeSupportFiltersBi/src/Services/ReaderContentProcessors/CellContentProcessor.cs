/*
 * Turns one spreadsheet cell into bilingual markup data for a segment pair. Shared-string cells
 * are looked up through the parser context and passed on to StringItemProcessor, which builds
 * their content. Inline, number, error and untyped cells, and a null cell, go through
 * BuildRootContainer instead. It splits the raw text into markup elements inside a new segment.
 * When the cell's font is neither empty nor the default font, it wraps that segment in a cf tag
 * pair that carries the font as run formatting.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;
using Garletor.FileTypeSupport.Filters.BilingualExcel.QuickTags;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Font = Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles.Font;
namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors
{
    internal class CellContentProcessor
    {
        private readonly StringItemProcessor _stringItemProcessor;
        private readonly IParserContext _parserContext;
        private readonly CfTagPairBuilder _cfTagPairBuilder;
        private readonly IAbstractMarkupDataExtractorService _abstractMarkupDataExtractorService;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public CellContentProcessor(
            StringItemProcessor stringItemProcessor,
            IParserContext parserContext,
            CfTagPairBuilder cfTagPairBuilder,
            IAbstractMarkupDataExtractorService abstractMarkupDataExtractorService,
            IGarletorFrameworkService garletorFrameworkService)
        {
            _stringItemProcessor = stringItemProcessor;
            _parserContext = parserContext;
            _cfTagPairBuilder = cfTagPairBuilder;
            _abstractMarkupDataExtractorService = abstractMarkupDataExtractorService;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public IAbstractMarkupData ProcessCell(CellType cell, ISegmentPairProperties segmentPairProperties)
        {
            // A null cell is still built as a segment, with empty text.
            if (cell is null) return BuildRootContainer(cell, "", segmentPairProperties);
            // A cell with no data type attribute uses its raw value text, or empty text when it
            // has no value element.
            if (cell.DataType is null) return BuildRootContainer(cell, cell.CellValue != null ? cell.CellValue.Text : "", segmentPairProperties);

            switch (cell.DataType.Value)
            {
                case CellValues.SharedString:
                    // A shared-string cell's value text is the key used to fetch its item from the
                    // shared string table held by the parser context.
                    var stringItem = _parserContext.GetStringItem(cell.CellValue.Text);
                    return _stringItemProcessor.ProcessStringItemContent(stringItem, cell, segmentPairProperties);
                case CellValues.InlineString:
                    return BuildRootContainer(cell, cell.InlineString.InnerText, segmentPairProperties);
                case CellValues.Number:
                    return BuildRootContainer(cell, cell.CellValue.Text, segmentPairProperties);
                case CellValues.Error:
                    return BuildRootContainer(cell, "", segmentPairProperties);
            }

            // Any data type not handled above, such as Boolean, Date or String, yields null rather
            // than a container.
            return null;
        }
        /// <summary>
        /// The segment is returned bare for empty or default fonts, so plain cells get no
        /// formatting tags; otherwise the cf tag pair, holding the segment, becomes the root that
        /// is returned.
        /// </summary>
        private IAbstractMarkupData BuildRootContainer(CellType cell,
            string cellContent, ISegmentPairProperties segmentPairProperties)
        {
            var segment = _garletorFrameworkService.CreateSegment(segmentPairProperties);
            AddTextToContainer(cellContent, segment);
            var font = _stringItemProcessor.GetFont(cell);
            if (font.IsEmpty || font.IsEqual(Font.Default)) return segment;
          
            var cfTagPair = _cfTagPairBuilder.CreateTagPairForRunProperties(font.ToRunProperties());
            cfTagPair.Add(segment);
            return cfTagPair;
        }
        /// <summary>
        /// Elements are added in the order the extractor returns them. Empty text adds only what
        /// the extractor yields for an empty string.
        /// </summary>
        private void AddTextToContainer(string cellContent, IAbstractMarkupDataContainer container)
        {
            foreach (var markupDataContent in _abstractMarkupDataExtractorService.GetMarkupDataElementsFromText(cellContent))
            {
                container.Add(markupDataContent);
            }
        }
    }
}
