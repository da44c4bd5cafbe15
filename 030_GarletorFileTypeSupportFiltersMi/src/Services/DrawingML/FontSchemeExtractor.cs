/*
 * Reads the theme's fontScheme and fills the theme context's major and minor font schemes from its
 * majorFont and minorFont sections. Extract must run first, because it stores the namespace that
 * Name uses for every lookup. The latin, ea and cs children set the base typefaces, and font
 * children with a script attribute add script-to-typeface mappings. Elements without a non-empty
 * typeface are skipped.
 */
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    internal class FontSchemeExtractor
    {
        private readonly ThemeContext _themeContext;
        private string _xmlNamespace;

        public FontSchemeExtractor(ThemeContext themeContext)
        {
            _themeContext = themeContext;
        }

        public void Extract(XElement themeElements, string xmlNamespace)
        {
            _xmlNamespace = xmlNamespace;
            // Only the first fontScheme is used; a theme without one leaves both font schemes
            // untouched.
            var fontSchemeElement = themeElements.Descendants(Name("fontScheme")).FirstOrDefault();

            if (fontSchemeElement == null)
            {
                return;
            }

            ProcessFontScheme(fontSchemeElement, "majorFont", _themeContext.MajorFontScheme);
            ProcessFontScheme(fontSchemeElement, "minorFont", _themeContext.MinorFontScheme);
        }

        private void ProcessFontScheme(XElement fontSchemeElement, string fontType, FontScheme fontScheme)
        {
            // Descendants rather than direct children are walked, so nested elements under the
            // first matching section are visited too; if several latin entries occur, the last one
            // processed wins.
            var majorFontElement = fontSchemeElement.Descendants(Name(fontType)).FirstOrDefault();

            if (majorFontElement != null)
            {
                foreach (var fontElement in majorFontElement.Descendants())
                {
                    Process(fontElement, fontScheme);
                }
            }
        }

        private void Process(XElement fontElement, FontScheme fontScheme)
        {
            var typeFace = fontElement.Attribute("typeface");
            if (typeFace == null || string.IsNullOrEmpty(typeFace.Value))
            {
                return;
            }

            var fontName = fontElement.Name.LocalName;
            // Only the local name is matched here, whatever its namespace; any other name is
            // ignored.
            switch (fontName)
            {
                case "latin":
                    fontScheme.LatinTypeFace = typeFace.Value;
                    break;
                case "ea":
                    fontScheme.EastAsianTypeFace = typeFace.Value;
                    break;
                case "cs":
                    fontScheme.ComplexScriptTypeFace = typeFace.Value;
                    break;
                case "font":
                    ProcessFontWithScript(fontElement, fontScheme, typeFace.Value);
                    break;
            }
        }

        private static void ProcessFontWithScript(XElement fontElement, FontScheme fontScheme, string typeFace)
        {
            // A font element whose script is missing or empty adds no mapping, even when it has a
            // typeface.
            var script = fontElement.Attribute("script");
            if (script != null && !string.IsNullOrEmpty(script.Value))
            {
                fontScheme.MapScriptToTypeFace(script.Value, typeFace);
            }
        }
        
        private XName Name(string localName)
        {
            return XName.Get(localName, _xmlNamespace);
        }
    }
}
