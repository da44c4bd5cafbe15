using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML
{
    /// <summary>
    /// The colour a DrawingML colour element stands for, as a hex RGB value: given directly, as
    /// the last value of a system colour, or as a colour of the document's theme.
    /// </summary>
    internal class DrawingFontColorService
    {
        private readonly ThemeContext _themeContext;

        public DrawingFontColorService(ThemeContext themeContext)
        {
            _themeContext = themeContext;
        }

        /// <summary>
        /// Null when the element names no colour that can be told.
        /// </summary>
        public virtual string DetermineRgbHexColor(Entity entity)
        {
            switch (entity.Name)
            {
                case "a:srgbClr":
                    return entity.GetAttributeValue("val");
                case "a:sysClr":
                    return entity.GetAttributeValue("lastClr");
                case "a:schemeClr":
                    var schemeColorValue = entity.GetAttributeValue("val");
                    return schemeColorValue != null && SchemeColor.TryParse(schemeColorValue, out var schemeColor)
                        ? _themeContext.GetSchemeColor(schemeColor)
                        : null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The colour of a hex RGB value as the framework writes colours ("R,G,B").
        /// </summary>
        public virtual string GetColorValueFromHex(string hexColor)
        {
            if (string.IsNullOrEmpty(hexColor) || hexColor.Length != 6 ||
                !int.TryParse(hexColor, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var rgb))
            {
                return hexColor;
            }

            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
        }
    }
}
