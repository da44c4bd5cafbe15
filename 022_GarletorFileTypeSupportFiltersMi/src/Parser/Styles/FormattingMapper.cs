/*
 * Builds a framework formatting group from run properties. Each property the run sets adds one
 * item, and an unset one adds nothing. So a run that sets only bold gets a group with just the
 * bold item. Font family, scheme and character set never produce an item here.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    /// <summary>
    /// Maps run properties (or a font given as run properties) to the framework's formatting: one
    /// item for each value the properties set.
    /// </summary>
    internal class FormattingMapper
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FontColorMapper _fontColorMapper;

        public FormattingMapper(GarletorFrameworkService garletorFrameworkService, FontColorMapper fontColorMapper)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _fontColorMapper = fontColorMapper;
        }

        public IFormattingGroup MapToFormattingGroup(RunProperties runProperties)
        {
            var formattingGroup = _garletorFrameworkService.CreateFormatting();
            if (runProperties.Bold.HasValue)
            {
                // Booleans are written with bool.ToString, so the values are "True" or "False".
                formattingGroup.Add(CreateItem(Bold.Name, runProperties.Bold.Value.ToString()));
            }

            if (runProperties.Italic.HasValue)
            {
                formattingGroup.Add(CreateItem(Italic.Name, runProperties.Italic.Value.ToString()));
            }

            if (runProperties.Underline.HasValue)
            {
                // Every underline style but none shows as underlined.
                formattingGroup.Add(CreateItem(Underline.Name, (runProperties.Underline != UnderlineStyle.none).ToString()));
            }

            if (runProperties.StrikeThrough.HasValue)
            {
                formattingGroup.Add(CreateItem(Strikethrough.Name, runProperties.StrikeThrough.Value.ToString()));
            }

            if (runProperties.Size.HasValue)
            {
                // The invariant culture keeps the decimal point, so a size of 10.5 gives "10.5"
                // whatever the machine's culture.
                formattingGroup.Add(CreateItem(FontSize.Name, runProperties.Size.Value.ToString(CultureInfo.InvariantCulture)));
            }

            if (runProperties.Color != null)
            {
                // The color mapper first resolves the color, whether it is automatic, ARGB, theme
                // or indexed, to a drawing color. That color is then written in its string form.
                var color = _fontColorMapper.MapFontColorToDrawingColor(runProperties.Color);
                formattingGroup.Add(CreateItem(TextColor.Name, ColorUtils.GetStringRepresentation(color)));
            }

            // An empty name adds no item, the same as an unset one.
            if (!string.IsNullOrEmpty(runProperties.FontName))
            {
                formattingGroup.Add(CreateItem(FontName.Name, runProperties.FontName));
            }

            if (runProperties.VerticalTextAlignment.HasValue)
            {
                // Subscript and superscript map to their positions; baseline, or any other
                // alignment, maps to normal.
                var textPosition = runProperties.VerticalTextAlignment == VerticalTextAlignment.subscript
                    ? TextPosition.SuperSub.Subscript
                    : runProperties.VerticalTextAlignment == VerticalTextAlignment.superscript
                        ? TextPosition.SuperSub.Superscript
                        : TextPosition.SuperSub.Normal;
                formattingGroup.Add(CreateItem(TextPosition.Name, textPosition.ToString()));
            }

            return formattingGroup;
        }

        /// <summary>
        /// Every item is created by the framework service, named with the framework formatting
        /// types' name constants.
        /// </summary>
        private IFormattingItem CreateItem(string name, string value)
        {
            return _garletorFrameworkService.CreateFormattingItem(name, value);
        }
    }
}
