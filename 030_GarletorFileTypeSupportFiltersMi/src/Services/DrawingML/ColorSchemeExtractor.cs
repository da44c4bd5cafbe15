/*
 * Reads the colors of a DrawingML theme's color scheme into the shared ThemeContext. Extract takes
 * the first clrScheme element under the given theme elements and visits every element beneath it.
 * For each visited element, its first descendant is read as the color definition, and only sysClr
 * and srgbClr definitions yield a hex value. The visited element's local name, such as dk1 or
 * accent1, must parse as a ThemeColorType for the color to be stored.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    internal class ColorSchemeExtractor
    {
        private readonly ThemeContext _themeContext;
        /// <summary>
        /// Set by each Extract call and read by Name, so Extract must assign it before any lookup.
        /// </summary>
        private string _xmlNamespace;

        public ColorSchemeExtractor(ThemeContext themeContext)
        {
            _themeContext = themeContext;
        }

        public void Extract(XElement themeElements, string xmlNamespace)
        {
            _xmlNamespace = xmlNamespace;

            var colorScheme = themeElements.Descendants(Name("clrScheme")).FirstOrDefault();
            if (colorScheme == null)
                return;

            // Descendants also yields the nested color elements themselves; these usually have no
            // child elements of their own, so they add nothing.
            foreach (var colorTypeElement in colorScheme.Descendants())
            {
                ExtractThemeColor(colorTypeElement);
            }
        }

        private void ExtractThemeColor(XElement colorTypeElement)
        {
            // For example, with dk1 containing sysClr val="windowText" lastClr="000000", the
            // sysClr element is found here and "000000" is stored under dk1.
            var colorElement = colorTypeElement.Descendants().FirstOrDefault();
            if (colorElement != null)
            {
                var colorHexa = DetermineColorHexa(colorElement);
                if (!string.IsNullOrEmpty(colorHexa))
                    AddColorToContext(colorTypeElement.Name.LocalName, colorHexa);
            }
        }

        private string DetermineColorHexa(XElement colorElement)
        {
            XAttribute colorAttribute = null;
            switch (colorElement.Name.LocalName)
            {
                // The system color's last computed value is used, not its symbolic val name.
                case "sysClr":
                    colorAttribute = colorElement.Attribute("lastClr");
                    break;
                case "srgbClr":
                    colorAttribute = colorElement.Attribute("val");
                    break;
            }

            // Any other color kind, or a missing attribute, gives null, which makes the caller
            // skip the element.
            return colorAttribute == null ? null : colorAttribute.Value;
        }

        private void AddColorToContext(string colorTypeElementName, string colorHexa)
        {
            ThemeColorType themeColorType;
            // Element names that do not parse are ignored without error.
            if (ThemeColorType.TryParse(colorTypeElementName, out themeColorType))
            {
                _themeContext.AddOriginalThemeColor(themeColorType, colorHexa);
            }
        }

        private XName Name(string localName)
        {
            return XName.Get(localName, _xmlNamespace);
        }
    }
}
