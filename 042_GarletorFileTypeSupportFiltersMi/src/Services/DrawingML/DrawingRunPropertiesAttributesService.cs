/*
 * Copies the supported attributes of a DrawingML a:rPr onto a formatting placeholder's properties.
 * Attributes missing from SupportedDrawingRunPropertiesAttributes are skipped. Each supported
 * attribute is stored under its own name as its markup text. When FrameworkFormatting can read it,
 * it is also stored as a framework formatting value under the name DrarovexFormattingNames gives
 * it.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML
{
    /// <summary>
    /// Reads the attributes of a DrawingML run's properties (a:rPr) into its formatting
    /// placeholder: the formatting the framework shows (bold, italic, underline, strikethrough,
    /// size, position) and each attribute as it was ("name=\"value\""), to be written again.
    /// </summary>
    internal class DrawingRunPropertiesAttributesService
    {
        public virtual void ReadAttributes(Entity runProperties, IPlaceholderTag formattingPlaceholder)
        {
            var properties = formattingPlaceholder.Properties;
            foreach (var attribute in runProperties.Attributes)
            {
                if (System.Array.IndexOf(DrawingFormattingConstants.SupportedDrawingRunPropertiesAttributes, attribute.Name) < 0)
                {
                    continue;
                }

                // The value is stored as it was read, so the attribute can be written back in the
                // same form.
                properties.SetMetaData(attribute.Name, string.Format("{0}=\"{1}\"", attribute.Name, attribute.Value));
                var formatting = FrameworkFormatting(attribute.Name, attribute.Value);
                if (formatting != null)
                {
                    // Only readable values get this second entry; for example, a size that is not
                    // an integer keeps its raw text alone.
                    properties.SetMetaData(DrawingFormattingConstants.DrarovexFormattingNames[attribute.Name], formatting);
                }
            }
        }

        private static string FrameworkFormatting(string name, string value)
        {
            switch (name)
            {
                case DrawingFormattingConstants.BoldAttribute:
                case DrawingFormattingConstants.ItalicAttribute:
                    // Only "1" or "true" give "True"; any other value, such as "0", gives "False".
                    return (value == "1" || value == "true").ToString();
                case DrawingFormattingConstants.UnderlineAttribute:
                    // Every underline value but "none" counts as underlined.
                    return (value != "none").ToString();
                case DrawingFormattingConstants.StrikethroughAttribute:
                    return (value != DrawingFormattingConstants.NoStrikethroughAttributeValue).ToString();
                case DrawingFormattingConstants.FontSizeAttribute:
                    // Sizes are in hundredths of a point: "2400" gives "24" and "1050" gives
                    // "10.5".
                    return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var size)
                        ? (size / 100f).ToString(CultureInfo.InvariantCulture)
                        : null;
                case DrawingFormattingConstants.BaselineAttribute:
                    if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var baseline))
                    {
                        return null;
                    }

                    // Only the sign of the offset is kept: "30000" gives Superscript, "-25000"
                    // Subscript and "0" Normal, each written as the enum member's name.
                    return (baseline > 0 ? TextPosition.SuperSub.Superscript : baseline < 0 ? TextPosition.SuperSub.Subscript : TextPosition.SuperSub.Normal).ToString();
                default:
                    return null;
            }
        }
    }
}
