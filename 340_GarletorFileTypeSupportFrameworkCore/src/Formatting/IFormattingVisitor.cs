/*
 * Declares one visit method for each formatting item class, and each item's AcceptVisitor calls
 * the method for its own class, so a visitor handles items by kind without type checks.
 */
namespace Garletor.FileTypeSupport.Framework.Formatting
{
    /// <summary>
    /// Visits the kinds of formatting items.
    /// </summary>
    public interface IFormattingVisitor
    {
        void VisitBold(Bold item);

        void VisitItalic(Italic item);

        void VisitUnderline(Underline item);

        void VisitStrikethrough(Strikethrough item);

        void VisitFontName(FontName item);

        void VisitFontSize(FontSize item);

        void VisitTextColor(TextColor item);

        void VisitBackgroundColor(BackgroundColor item);

        void VisitTextPosition(TextPosition item);

        void VisitTextDirection(TextDirection item);

        /// <summary>
        /// Items whose names the framework has no class for arrive here.
        /// </summary>
        void VisitUnknownFormatting(UnknownFormatting item);
    }
}
