/*
 * Qualified DrawingML element and attribute names from a theme part, covering the theme container,
 * the color scheme slots, the font scheme and the extension list.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants.DrawingML
{
    internal static class ThemeConstants
    {
        public const string ThemeEntityName = "a:theme";
        public const string ThemeElementsEntityName = "a:themeElements";
        public const string CustomColorListEntityName = "a:custClrLst";
        public const string ExtraColorSchemeListEntityName = "a:extraClrSchemeLst";
        public const string ObjectDefaultsEntityName = "a:objectDefaults";
        public const string ColorSchemeEntityName = "a:clrScheme";
        public const string FontSchemeEntityName = "a:fontScheme";
        public const string FormatSchemeEntityName = "a:fmtScheme";
        /// <summary>
        /// There are twelve color scheme slots: six accents, two dark, two light, hyperlink and
        /// followed hyperlink; the w:clrSchemeMapping attributes in settings map document color
        /// names onto these slots.
        /// </summary>
        public const string Accent1ColorEntityName = "a:accent1";
        public const string Accent2ColorEntityName = "a:accent2";
        public const string Accent3ColorEntityName = "a:accent3";
        public const string Accent4ColorEntityName = "a:accent4";
        public const string Accent5ColorEntityName = "a:accent5";
        public const string Accent6ColorEntityName = "a:accent6";
        public const string Dark1ColorEntityName = "a:dk1";
        public const string Dark2ColorEntityName = "a:dk2";
        public const string FollowedHyperlinkColorEntityName = "a:folHlink";
        public const string HyperlinkEntityName = "a:hlink";
        public const string Light1ColorEntityName = "a:lt1";
        public const string Light2ColorEntityName = "a:lt2";
        public const string ExtensionListEntityName = "a:extLst";
        /// <summary>
        /// Per-script font entry inside the major and minor fonts; its script attribute names the
        /// script it applies to.
        /// </summary>
        public const string FontEntityName = "a:font";
        public const string MajorFontEntityName = "a:majorFont";
        public const string MinorFontEntityName = "a:minorFont";
        /// <summary>
        /// Attribute name without a prefix, unlike the element names above.
        /// </summary>
        public const string FontScriptAttribute = "script";
    }
}
