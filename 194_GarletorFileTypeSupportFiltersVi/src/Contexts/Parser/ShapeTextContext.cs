using System.Linq;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;

namespace Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser
{
    /// <summary>
    /// What is in force while a shape's text is read: the row of character properties of the last cp marker (with
    /// whether its font is a symbol font) and the text direction of the last pp marker.
    /// </summary>
    internal class ShapeTextContext
    {
        public Char LastCharacterPropertiesCollection { get; private set; }

        public BOOL LastTextDirectionFlag { get; set; } = BOOL.Undefined;

        /// <summary>
        /// The symbol font of the character properties in force, or null where their font is not a symbol font.
        /// </summary>
        public string SymbolFontName { get; private set; }

        public void SetCharacterProperties(Char characterProperties, string fontName)
        {
            LastCharacterPropertiesCollection = characterProperties;
            SymbolFontName = fontName != null && SymbolFontsConstants.SymbolFonts.Contains(fontName) ? fontName : null;
        }

        /// <summary>
        /// True while the text read is written in a symbol font, so that its characters are symbols, not words.
        /// </summary>
        public bool IsSymbolText()
        {
            return SymbolFontName != null;
        }

        /// <summary>
        /// A shape's text starts with nothing in force.
        /// </summary>
        public void Reset()
        {
            LastCharacterPropertiesCollection = null;
            SymbolFontName = null;
            LastTextDirectionFlag = BOOL.Undefined;
        }
    }
}
