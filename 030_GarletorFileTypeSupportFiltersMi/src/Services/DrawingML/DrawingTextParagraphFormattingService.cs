/*
 * Works out a paragraph's default formatting in three steps: it reads the list level from the
 * current paragraph properties in the text context, looks that level up in the formatting
 * context's list styles, and maps the default run properties found there through the run
 * formatting service. When the list styles have no paragraph properties for the level, the result
 * is empty.
 */
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    /// <summary>
    /// Determines the formatting a DrawingML paragraph shows by default: that of the default run
    /// properties its list level has in the list styles in force.
    /// </summary>
    internal class DrawingTextParagraphFormattingService
    {
        private const string ParagraphPropertiesLocalName = "pPr";
        private const string LevelAttribute = "lvl";

        private readonly DrawingTextContext _drawingTextContext;
        private readonly DrawingFormattingContext _drawingFormattingContext;
        private readonly DrawingRunFormattingService _drawingRunFormattingService;

        public DrawingTextParagraphFormattingService(DrawingTextContext drawingTextContext,
            DrawingFormattingContext drawingFormattingContext, DrawingRunFormattingService drawingRunFormattingService)
        {
            _drawingTextContext = drawingTextContext;
            _drawingFormattingContext = drawingFormattingContext;
            _drawingRunFormattingService = drawingRunFormattingService;
        }

        public virtual DrawingFormattingMappingResult DetermineParagraphFormatting()
        {
            var level = GetCurrentParagraphLevel();
            // No entry for the level gives an empty result rather than null, so callers can always
            // read its lists.
            if (!_drawingFormattingContext.TextListStyles.TryGetParagraphProperties(level, out var paragraphProperties))
            {
                return new DrawingFormattingMappingResult();
            }

            return _drawingRunFormattingService.MapFormatting(paragraphProperties.DefaultRunProperties);
        }

        /// <summary>
        /// The list level (0 to 8) the paragraph properties read give, 0 when they give none.
        /// </summary>
        private byte GetCurrentParagraphLevel()
        {
            // If there are no current paragraph properties, or none of them is a pPr start or
            // empty tag, the level value is null.
            var paragraphPropertiesEntity = _drawingTextContext.CurrentParagraphProperties?
                .FirstOrDefault(entity => entity.LocalNameIs(ParagraphPropertiesLocalName) && entity.IsStartOrEmptyTag());
            var levelValue = paragraphPropertiesEntity?.GetAttributeValue(LevelAttribute);

            // Example: "3" gives 3, while "9", "-1", "x" or a missing attribute give 0; a negative
            // number or one above 255 already fails to parse as a byte.
            return byte.TryParse(levelValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var level) && level < 9 ? level : (byte)0;
        }
    }
}
