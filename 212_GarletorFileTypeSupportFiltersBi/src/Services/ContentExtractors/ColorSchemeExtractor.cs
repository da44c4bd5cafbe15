/*
 * Reads a theme color scheme element and records each named color's hex value in a ThemeContext.
 * Extract walks the scheme's descendants, and ExtractThemeColor takes the first descendant of each
 * as its color element. DetermineColorHexa reads lastClr from a sysClr or val from an srgbClr.
 * AddColorToContext stores the value only when the color type element's local name parses as a
 * ThemeColorType.
 */
using Garletor.FileTypeSupport.Filters.BilingualExcel.Common;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using System.Linq;
using DocumentFormat.OpenXml;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ContentExtractors
{
    internal class ColorSchemeExtractor
    {
        public void Extract(OpenXmlElement clrScheme, ThemeContext themeContext)
        {
            // Descendants walks every level, so the nested color elements are also visited as if
            // they were color types. Such a visit stores nothing when the element has no child,
            // when its first descendant is neither sysClr nor srgbClr, or when its name does not
            // parse as a ThemeColorType.
            var colorTypesElements = clrScheme.Descendants();
            if (colorTypesElements == null)
            {
                return;
            }

            foreach (var colorTypeElement in colorTypesElements)
            {
                ExtractThemeColor(colorTypeElement, themeContext);
            }
        }

        private void ExtractThemeColor(OpenXmlElement colorTypeElement, ThemeContext themeContext)
        {
            var colorElement = colorTypeElement.Descendants().FirstOrDefault();
            if (colorElement != null)
            {
                var colorHexa = DetermineColorHexa(colorElement);
                if (!string.IsNullOrEmpty(colorHexa))
                {
                    AddColorToContext(colorTypeElement.LocalName, colorHexa, themeContext);
                }
            }
        }

        private string DetermineColorHexa(OpenXmlElement colorElement)
        {
            // Starts as an empty attribute, so a color element with any other name, or a sysClr
            // without lastClr, returns a null Value that the caller skips.
            var colorHexa = new OpenXmlAttribute();
            switch (colorElement.LocalName)
            {
                case "sysClr":
                    // Only a lastClr attribute with no namespace counts; it holds the system
                    // color's last computed hex value.
                    colorHexa = colorElement.GetAttributes().FirstOrDefault(a => a.LocalName == "lastClr" && string.IsNullOrEmpty(a.NamespaceUri));
                    break;
                case "srgbClr":
                    colorHexa = colorElement.GetAttribute("val", string.Empty);
                    break;
            }
            return colorHexa.Value;
        }

        private void AddColorToContext(string colorTypeElementName, string colorHexa, ThemeContext themeContext)
        {
             if (ThemeColorType.TryParse(colorTypeElementName, out var themeColorType))
             {
                 themeContext.AddOriginalThemeColor(themeColorType, colorHexa);
             }
        }
    }
}
