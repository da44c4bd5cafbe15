/*
 * Reads the root of a styles XML document and fills a shared StylesContext in a fixed sequence:
 * indexed colors, then fonts, then cell style formats, then cell formats. Each piece comes from an
 * injected extractor working on the same root element and is passed to the matching Store method
 * on the context, so the context is the only output.
 */
using System.Linq;
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
	internal class StylesExtractor
	{
		private readonly StylesContext _stylesContext;
		private readonly FontsExtractor _fontsExtractor;
		private readonly CellFormatsExtractor _cellFormatsExtractor;
		private readonly IndexedColorsExtractor _indexedColorsExtractor;

		public StylesExtractor( StylesContext stylesContext, FontsExtractor fontsExtractor, CellFormatsExtractor cellFormatsExtractor, IndexedColorsExtractor indexedColorsExtractor )
		{
			_stylesContext = stylesContext;
			_fontsExtractor = fontsExtractor;
			_cellFormatsExtractor = cellFormatsExtractor;
			_indexedColorsExtractor = indexedColorsExtractor;
		}

		public void ExtractStyles(XDocument stylesXmlDocument)
		{
			var stylesXmlRoot = stylesXmlDocument.Root;

			ExtractIndexedColors( stylesXmlRoot );

			var fonts = ExtractFonts( stylesXmlRoot );
			_stylesContext.StoreFonts(fonts);

			// The names are crossed here: cellFormats holds the CellStyleFormats result, and
			// cellStyles below holds the CellFormats result. Each one still goes to its matching
			// Store call.
			var cellFormats = ExtractCellStyleFormats( stylesXmlRoot );
			_stylesContext.StoreCellStyleFormats( cellFormats );

			var cellStyles = ExtractCellFormats( stylesXmlRoot );
			_stylesContext.StoreCellFormats( cellStyles );
		}

		private void ExtractIndexedColors( XElement root )
		{
			var indexedColors = _indexedColorsExtractor.ExtractColors( root );

			// StoreIndexedColors is skipped when the extractor returns no colors.
			if ( indexedColors.Any() )
			{
				_stylesContext.StoreIndexedColors( indexedColors );
			}
		}

		private Fonts ExtractFonts( XElement stylesXmlRoot )
		{
			return _fontsExtractor.ExtractFonts( stylesXmlRoot );
		}

		private CellStyleFormats ExtractCellStyleFormats( XElement stylesXmlRoot )
		{
			return _cellFormatsExtractor.ExtractCellStyleFormats( stylesXmlRoot );
		}

		private CellFormats ExtractCellFormats( XElement stylesXmlRoot )
		{
			return _cellFormatsExtractor.ExtractCellFormats( stylesXmlRoot );
		}
	}
}
