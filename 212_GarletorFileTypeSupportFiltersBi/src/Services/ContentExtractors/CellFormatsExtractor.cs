/*
 * Turns a cell formats element into a CellFormats collection. Each child element becomes a
 * CellFormat, added in document order, and the only property set on it is the Font looked up in
 * the shared StylesContext by the element's fontId attribute. That lookup depends on the fonts
 * already being stored in StylesContext.
 */
using System.Globalization;
using DocumentFormat.OpenXml;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ContentExtractors
{
    internal class CellFormatsExtractor
    {
        private readonly StylesContext _stylesContext;

        public CellFormatsExtractor(StylesContext stylesContext)
        {
            _stylesContext = stylesContext;
        }

        public CellFormats ExtractCellFormats(OpenXmlElement cellFormatsXmlElement)
        {
            var cellFormats = new CellFormats();

            foreach (var element in cellFormatsXmlElement)
            {
                var cellFormat = ExtractCellFormat(element);
                cellFormats.AddCellFormat(cellFormat);
            }

            return cellFormats;
        }

        /// <summary>
        /// Scans every attribute of one format element and ignores all but fontId. An element
        /// without fontId yields a CellFormat with no font assigned.
        /// </summary>
        private CellFormat ExtractCellFormat(OpenXmlElement cellFormatXmlElement)
        {
            var cellFormat = new CellFormat();

            foreach (var element in cellFormatXmlElement.GetAttributes())
            {
                if (element.LocalName == "fontId")
                {
                    SetFont(element, cellFormat);
                }
            }

            return cellFormat;
        }

        private void SetFont(OpenXmlAttribute element, CellFormat cellFormat)
        {
            var fontIndex = element.Value;
            // The index is parsed with the invariant culture, so a fontId of "3" reaches GetFont
            // as the integer 3 whatever the thread culture is.
            var font = _stylesContext.GetFont(int.Parse(fontIndex, CultureInfo.InvariantCulture));
            cellFormat.Font = font;
        }
    }
}
