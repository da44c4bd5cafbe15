/*
 * Qualified XML attribute names, written as prefix and local name the way they appear in ODF
 * markup (manifest, xlink, table, draw, presentation, style, fo, chart, office), kept as constants
 * so code can compare attribute names as plain strings. A few constants are attribute values
 * rather than names, namely the style family values. Because they are const, the strings are
 * copied into every calling assembly at build time, so changing one means rebuilding the callers.
 */
namespace Garletor.FileTypeSupport.Filters.Odf.Datacontainers
{
  public static class AttributeDirectory
  {
    // elements attributes
    #region odf elements attributes

    public const string ManifestFullPath = "manifest:full-path";
    public const string ManifestMediaType = "manifest:media-type";
    public const string XlinkShow = "xlink:show";
    /// <summary>
    /// Under the ODF format, these give how many times the element repeats, so a value of 3 means
    /// one element stands for three identical columns or rows.
    /// </summary>
    public const string TableNumberColumnsRepeated = "table:number-columns-repeated";
    public const string TableNumberRowsRepeated = "table:number-rows-repeated";
    /// <summary>
    /// Spanned counts describe merged cells: how many columns or rows a single cell covers, unlike
    /// the repeated counts above.
    /// </summary>
    public const string TableNumberColumnsSpanned = "table:number-columns-spanned";
    public const string TableNumberRowsSpanned = "table:number-rows-spanned";
    public const string TableDefaultCellStyleName = "table:default-cell-style-name";
    public const string TableStyleName = "table:style-name";
    public const string OfficeTitle = "office:title";
    public const string TableEndCellAddress = "table:end-cell-address";
    public const string DrawNotifyOnUpdateOfRanges = "draw:notify-on-update-of-ranges";
    public const string DrawMasterPageName = "draw:master-page-name";
    public const string PresentationStyleName = "presentation:style-name";
    public const string PresentationClass = "presentation:class";

    #region common
    public const string StyleName = "style:name";
    /// <summary>
    /// Language and country each come in three variants: the fo: form, plus Asian and
    /// complex-script forms under the style: prefix.
    /// </summary>
    public const string Language = "fo:language";
    public const string LanguageAsian = "style:language-asian";
    public const string LanguageComplex = "style:language-complex";
    public const string Country = "fo:country";
    public const string CountryAsian = "style:country-asian";
    public const string CountryComplex = "style:country-complex";
    /// <summary>
    /// The StyleFamilyValue constants below are values of this attribute, not attribute names.
    /// </summary>
    public const string StyleFamily = "style:family";
    #endregion

    #region attributes values
    public const string StyleFamilyValueText = "text";
    public const string StyleFamilyValueParagraph = "paragraph";
    public const string StyleFamilyValuePresentation = "presentation";
    public const string StyleFamilyValueTableCell = "table-cell";

    #endregion

    #region font properties
    /// <summary>
    /// Font attributes follow the same three-script pattern, a base name plus -asian and -complex
    /// variants.
    /// </summary>
    public const string FontName = "style:font-name";
    public const string FontFamily = "fo:font-family";

    public const string FontNameAsian = "style:font-name-asian";
    public const string FontFamilyAsian = "style:font-family-asian";

    public const string FontNameComplex = "style:font-name-complex";
    public const string FontFamilyComplex = "style:font-family-complex";

    public const string FontStyle = "fo:font-style";
    public const string FontStyleAsian = "style:font-style-asian";
    public const string FontStyleComplex = "style:font-style-complex";

    public const string FontSize = "fo:font-size";
    public const string FontSizeAsian = "style:font-size-asian";
    public const string FontSizeComplex = "style:font-size-complex";

    public const string FontWeight = "fo:font-weight";
    public const string FontWeightAsian = "style:font-weight-asian";
    public const string FontWeightComplex = "style:font-weight-complex";
    #endregion

    /// <summary>
    /// Addresses of cell ranges, such as a chart's source values.
    /// </summary>
    public const string TableCellRangeAddress = "table:cell-range-address";
    public const string ChartValuesCellRangeAddress = "chart:values-cell-range-address";

    //the type of value of the cell
    public const string OfficeValueType = "office:value-type";
    /// <summary>
    /// Text direction of an element, with values such as lr-tb or rl-tb.
    /// </summary>
    public const string WritingMode = "style:writing-mode";
    #endregion

    #region DDCP export
    public const string TextAlign = "fo:text-align";
    #endregion
  }
}
