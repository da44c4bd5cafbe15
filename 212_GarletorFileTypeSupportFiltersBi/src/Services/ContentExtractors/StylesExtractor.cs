/*
 * Reads the workbook styles part and fills StylesContext with its fonts and cell formats.
 * ExtractStyles streams the part, loads the Fonts element and the CellFormats element when the
 * reader reaches them, and hands each to FontsExtractor or CellFormatsExtractor. Because
 * CellFormatsExtractor looks fonts up in StylesContext, the fonts have to be stored first. The
 * stylesheet schema places the fonts element before cellXfs, so the sequential read stores them in
 * that order.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ContentExtractors
{
    internal class StylesExtractor
    {
        private readonly StylesContext _stylesContext;
        private readonly FontsExtractor _fontsExtractor;
        private readonly CellFormatsExtractor _cellFormatsExtractor;

        public StylesExtractor(StylesContext stylesContext, 
            FontsExtractor fontsExtractor,
            CellFormatsExtractor cellFormatsExtractor)
        {
            _stylesContext = stylesContext;
            _fontsExtractor = fontsExtractor;
            _cellFormatsExtractor = cellFormatsExtractor;
        }

        public void ExtractStyles(WorkbookStylesPart styleDefinitionsPart)
        {
            using (var reader = OpenXmlReader.Create(styleDefinitionsPart))
            {
                while (reader.Read())
                {
                    // ElementType.Name is the SDK class name, so Fonts matches the fonts element.
                    // CellFormats below matches cellXfs and not cellStyleXfs, which the SDK models
                    // as CellStyleFormats.
                    if (reader.ElementType.Name == "Fonts")
                    {
                        // LoadCurrentElement reads the whole subtree and moves the reader past it,
                        // so this loop never sees the element's end tag.
                        var fontsXmlElement = reader.LoadCurrentElement();
                        var fonts = ExtractFonts(fontsXmlElement);
                        _stylesContext.StoreFonts(fonts);
                    }
                    if (reader.ElementType.Name == "CellFormats")
                    {
                        var cellFormatsXmlElement = reader.LoadCurrentElement();
                        var cellFormats = ExtractCellFormats(cellFormatsXmlElement);
                        _stylesContext.StoreCellFormats(cellFormats);
                    }
                }
            }
        }

        private Fonts ExtractFonts(OpenXmlElement fontsXmlElement)
        {
            return _fontsExtractor.ExtractFonts(fontsXmlElement);
        }

        private CellFormats ExtractCellFormats(OpenXmlElement cellFormatsXmlElement)
        {
            return _cellFormatsExtractor.ExtractCellFormats(cellFormatsXmlElement);
        }
    }
}
