/*
 * Draws a language's flag, and optionally its display name, inside grid cells in place of the
 * grid's normal foreground. GetPhasesToFilter asks the grid to call DrawElement before the
 * foreground of cell elements only. For each cell, DrawElement resolves the language, works out
 * the image and text rectangles from the cell bounds, and paints the back color, image and name.
 * It returns true so the default cell text is not drawn. LanguageNameVisible is fixed at
 * construction and decides whether the flag sits at the left with the name beside it, or is
 * centered with no name.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Garletor.Core.Globalization;
using Garletor.Platform.UI.FlagsControls;
using System.Drawing;
using System.Drawing.Imaging;

namespace Garletor.TranslationStudio.ProjectManagement.Terminology
{
    /// <summary>
    /// A <see cref="IUIElementDrawFilter"/> for rendering a flag to indicate language in a <see cref="UltraGrid"/> column.
    /// </summary>
    public partial class FlagDrawFilter : IUIElementDrawFilter
    {
        /// <summary>
        /// Shows the language name next to the flag by default.
        /// </summary>
        public FlagDrawFilter() : this(true)
        {
        }

        public FlagDrawFilter(bool languageNameVisible)
        {
            LanguageNameVisible = languageNameVisible;
        }

        public bool LanguageNameVisible { get; }

        /// <summary>
        /// Called by the grid only for the phases returned from GetPhasesToFilter, so every other
        /// phase falls through and returns false.
        /// </summary>
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            if (drawPhase == DrawPhase.BeforeDrawForeground)
            {
                if (IsLanguageColumn(drawParams))
                {
                    Language language = GetLanguage(drawParams);
                    FlagResources resources = new FlagResources(language);
                    Image image = resources.Image;
                    Rectangle cellRectangle = GetCellRectangle(drawParams);
                    // The image rectangle depends on the image size, and the text rectangle is
                    // placed after the image, so these steps must run in this order.
                    Rectangle imageRectangle = GetImageRectangle(cellRectangle, image);
                    Rectangle textRectangle = GetTextRectangle(cellRectangle, imageRectangle);
                    // The back color is painted first so that the flag and the text are drawn on
                    // top of it.
                    DrawBackColor(drawParams);
                    DrawLanguageImage(drawParams, imageRectangle, image);
                    DrawLanguageName(drawParams, textRectangle, language.DisplayName);
                    return true;
                }
                // Returning true suppresses the default foreground drawing only for cells with a
                // language; other cells draw as usual.
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A cell counts as a language cell when GetLanguage finds a language for it, so cells in
        /// other columns yield null and keep their default drawing.
        /// </summary>
        private bool IsLanguageColumn(UIElementDrawParams drawParams) => GetLanguage(drawParams) != null;

        private Rectangle GetCellRectangle(UIElementDrawParams drawParams) => drawParams.Element.Rect;
        /// <summary>
        /// With the name visible, the flag sits against the cell's left edge. Otherwise it is
        /// centered horizontally. It is always centered vertically. Example: cell X=10, Y=0, 100x20
        /// and image 16x11 give X=10 when the name is shown, or 60-8=52 when it is hidden, and
        /// Y=(20-11)/2=4 by integer division.
        /// </summary>
        private Rectangle GetImageRectangle(Rectangle cellRectangle, Image languageImage)
        {
            int imageX;
            if (LanguageNameVisible)
            {
                imageX = cellRectangle.X;
            }
            else
            {
                int cellCenter = cellRectangle.X + cellRectangle.Width / 2;
                imageX = cellCenter - languageImage.Width / 2;
            }
            int imageY = cellRectangle.Y + (cellRectangle.Height - languageImage.Height) / 2;
            Rectangle rectangle = new Rectangle(imageX, imageY, languageImage.Width, languageImage.Height);
            return rectangle;
        }

        /// <summary>
        /// Text starts 4 pixels after the image and takes the rest of the cell width. Example:
        /// image X=10, width 16, in a 100-wide cell gives left 30 and width 100-16-4=80.
        /// </summary>
        private Rectangle GetTextRectangle(Rectangle cellRectangle, Rectangle imageRectangle)
        {
            int left = imageRectangle.Right + 4;
            Rectangle rectangle = new Rectangle(left, cellRectangle.Y, cellRectangle.Width - imageRectangle.Width - 4, cellRectangle.Height);
            return rectangle;
        }
        private void DrawBackColor(UIElementDrawParams drawParams) => drawParams.DrawBackColor(drawParams.Element.Rect);

        private void DrawLanguageImage(UIElementDrawParams drawParams, Rectangle imageRectangle, Image languageImage)
        {
            drawParams.DrawImage(languageImage, imageRectangle, false, (ImageAttributes)null);
        }

        private void DrawLanguageName(UIElementDrawParams drawParams, Rectangle textRectangle, string languageName)
        {
            // With the name hidden, only the centered flag is drawn.
            if (LanguageNameVisible)
            {
                drawParams.DrawString(textRectangle, languageName, false, false);
            }
        }

        /// <summary>
        /// Non-cell elements get DrawPhase.None, so the grid never calls DrawElement for headers or
        /// other parts.
        /// </summary>
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams) => drawParams.Element is CellUIElement ?

            DrawPhase.BeforeDrawForeground : DrawPhase.None;
    }
}
