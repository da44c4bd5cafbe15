using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    /// <summary>
    /// Reads the formatting a translator is shown from a row of character properties: its font, by the name the
    /// drawing gives the font's ID.
    /// </summary>
    internal class FormattingPropertiesParserService
    {
        private readonly VisioParserContext _parserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public FormattingPropertiesParserService(VisioParserContext parserContext, GarletorFrameworkService garletorFrameworkService)
        {
            _parserContext = parserContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// The name of the row's font, or null where it has none the drawing names.
        /// </summary>
        public string GetFontName(Char characterProperties)
        {
            return characterProperties == null ? null : _parserContext.GetDiagramFontName(characterProperties.Font.Value);
        }

        /// <summary>
        /// Adds the row's formatting to the group.
        /// </summary>
        public void AddFormattingItems(Char characterProperties, IFormattingGroup formattingGroup)
        {
            var fontName = GetFontName(characterProperties);
            if (!string.IsNullOrEmpty(fontName))
            {
                formattingGroup.Add(_garletorFrameworkService.CreateFormattingItem(FontName.Name, fontName));
            }
        }
    }
}
