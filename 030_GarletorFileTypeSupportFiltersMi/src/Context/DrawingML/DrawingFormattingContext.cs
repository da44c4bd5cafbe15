using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML
{
    /// <summary>
    /// The formatting DrawingML text inherits while it is read: the list styles in force, the list
    /// level properties being read, and the symbol font in force.
    /// </summary>
    internal class DrawingFormattingContext
    {
        public DrawingFormattingContext()
        {
            TextListStyles = new TextListStyles();
            SymbolDrawingFont = new DrawingFont();
        }

        public TextListStyles TextListStyles { get; private set; }

        /// <summary>
        /// The list level properties being read, with the level they are for.
        /// </summary>
        public ListLevelParagraphProperties CurrentListLevelParagraphProperties { get; set; }

        public byte CurrentListLevel { get; set; }

        public DrawingFont SymbolDrawingFont { get; set; }

        /// <summary>
        /// The hex value of the last color element read (a:srgbClr, a:schemeClr or a:sysClr), or
        /// null; the element holding the color reads it at its end.
        /// </summary>
        public string CurrentColorHexValue { get; set; }

        /// <summary>
        /// Starts formatting of its own, inheriting nothing.
        /// </summary>
        public virtual void PrepareNewFormatting()
        {
            PrepareNewFormatting(new TextListStyles());
        }

        /// <summary>
        /// Starts formatting that inherits the given list styles; what is read next overrides them.
        /// </summary>
        public virtual void PrepareNewFormatting(TextListStyles inheritedTextListStyles)
        {
            TextListStyles = new TextListStyles(inheritedTextListStyles ?? new TextListStyles());
            PrepareNewParagraphFormatting();
        }

        /// <summary>
        /// Forgets the list level properties and symbol font of the text read before.
        /// </summary>
        public virtual void PrepareNewParagraphFormatting()
        {
            CurrentListLevelParagraphProperties = null;
            CurrentListLevel = 0;
            SymbolDrawingFont = new DrawingFont();
        }
    }
}
