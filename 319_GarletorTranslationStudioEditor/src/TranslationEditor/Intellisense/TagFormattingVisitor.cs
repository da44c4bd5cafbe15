/*
 * Works out the font and text color to draw a tag with, starting from a base font and applying
 * formatting items as they are visited. The constructor copies the base font's style flags, name
 * and size and sets the color to black. Each visit method overwrites the matching field, so later
 * visits replace earlier ones. Call GetCollectedFont and GetCollectedTextColor after visiting to
 * read the result.
 */
using System.Drawing;

using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    internal class TagFormattingVisitor : IFormattingVisitor
    {
        private bool _IsBold;
        private bool _IsItalic;
        private bool _IsUnderline;
        private bool _IsStrikethrough;
        private string _FontName;
        /// <summary>
        /// Size always comes from the base font, because VisitFontSize leaves it unchanged.
        /// </summary>
        private readonly float _FontSize;
        private TextPosition.SuperSub _TextPosition;
        private Color _TextColor;

        public TagFormattingVisitor(Font baseFont)
        {
            this._IsBold = baseFont.Bold;
            this._IsItalic = baseFont.Italic;
            this._IsUnderline = baseFont.Underline;
            this._IsStrikethrough = baseFont.Strikeout;
            this._FontName = baseFont.Name;
            this._FontSize = baseFont.Size;
            this._TextPosition = default(TextPosition.SuperSub);
            // The color starts as black whatever the base font, and only VisitTextColor changes
            // it.
            this._TextColor = Color.Black;
        }

        public Font GetCollectedFont()
        {
            // Flags are OR-ed onto Regular; for example, a bold base font followed by VisitItalic
            // with true gives Bold | Italic.
            FontStyle fs = FontStyle.Regular;
            if (this._IsBold) fs |= FontStyle.Bold;
            if (this._IsItalic) fs |= FontStyle.Italic;
            if (this._IsStrikethrough) fs |= FontStyle.Strikeout;
            if (this._IsUnderline) fs |= FontStyle.Underline;

            // Each call creates a new Font from the current fields.
            return new Font(this._FontName, this._FontSize, fs);
        }

        public Color GetCollectedTextColor()
        {
            return this._TextColor;
        }

        public void VisitBold(Bold item)
        {
            // The item's value replaces the flag, so a false value clears bold inherited from the
            // base font.
            this._IsBold = item.Value;
        }

        public void VisitFontName(FontName item)
        {
            this._FontName = item.Value;
        }

        public void VisitFontSize(FontSize item)
        {
            // nop
        }

        public void VisitItalic(Italic item)
        {
            this._IsItalic = item.Value;
        }

        public void VisitStrikethrough(Strikethrough overstrike)
        {
            this._IsStrikethrough = overstrike.Value;
        }

        public void VisitBackgroundColor(BackgroundColor item)
        {
            // nop
        }

        public void VisitTextColor(TextColor item)
        {
            this._TextColor = item.Value;
        }

        public void VisitTextPosition(TextPosition item)
        {
            this._TextPosition = item.Value;
        }

        public void VisitUnderline(Underline item)
        {
            this._IsUnderline = item.Value;
        }

        public void VisitTextDirection(TextDirection item)
        {
            // nop
        }

        public void VisitUnknownFormatting(UnknownFormatting item)
        {
            // nop
        }
    }
}
