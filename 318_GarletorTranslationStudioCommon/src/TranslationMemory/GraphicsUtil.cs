/*
 * Paints match-percentage boxes for translation memory search results and for segment translation
 * origins. The two public paths ask a DisplayInfoProvider for the text, colours and icon. Both
 * then draw through DrawMatchValue into a box of fixed size. Segment pairs marked as adapted
 * translations get a gray outline with gray text. All other cases, including every search result,
 * get a gradient fill. An optional icon sits at the right edge, and the text is then right-aligned
 * beside it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public static class GraphicsUtil
    {
        /// <summary>
        /// Centred layout, used only when no icon is drawn.
        /// </summary>
        private const TextFormatFlags TextFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;

        /// <summary>
        /// The box width comes from measuring a fixed sample string rather than the real value, so
        /// every box in a column has the same width. The width is rounded up and the height is the
        /// font's line height.
        /// </summary>
        public static Size GetMaximumTranslationOriginSize(Graphics g, Font font)
        {
            var text = "100%--";
            return new Size((int) Math.Ceiling(g.MeasureString(text, font).Width), font.Height);
        }

        public static void DrawSegmentPairTranslationOrigin(Graphics g, Point location, Font font, ISegmentPairProperties segmentProperties, IDisplaySettings fontsAndColorsSettings)
        {
            var infoProvider = new DisplayInfoProvider();
            // The provider also reports through the out flag whether the segment is an adapted
            // translation, and that flag picks the outlined style.
            var displayInfo = infoProvider.GetSegmentPairInfo(segmentProperties, fontsAndColorsSettings, out var isAdaptedTranslation);
            DrawMatchValue(g, location, isAdaptedTranslation, font, displayInfo);
        }

        public static void DrawMatchPercent(Graphics g, Point location, Font font, SearchResult searchResult, IDisplaySettings displaySettings)
        {
            // The origin comes from the result's stored translation unit, and the result is not
            // treated as autopropagated.
            DrawMatchPercent(g, location, font, searchResult, searchResult.MemoryTranslationUnit.Origin, displaySettings, false);
        }

        public static void DrawAutopropagatedMatchPercent(Graphics g, Point location, Font font, SearchResult searchResult, IDisplaySettings displaySettings)
        {
            // Autopropagated results pass an Unknown origin and set the autopropagated flag for
            // the provider.
            DrawMatchPercent(g, location, font, searchResult, TranslationUnitOrigin.Unknown, displaySettings, true);
        }

        private static void DrawMatchPercent(Graphics g, Point location, Font font, SearchResult searchResult, TranslationUnitOrigin transUnitOrigin, IDisplaySettings displaySettings, bool autopropagatedResult)
        {
            var infoProvider = new DisplayInfoProvider();

            var displayInfo = infoProvider.GetSearchResultInfo(searchResult, transUnitOrigin, autopropagatedResult, displaySettings);
            // Search results always pass false, so they always get the gradient style.
            DrawMatchValue(g, location, false, font, displayInfo);
        }

        private static void DrawMatchValue(Graphics g, Point location, bool adaptedTranslation, Font font, DisplayInfo displayInfo)
        {
            // An empty percentage string means nothing is drawn at all, neither box nor icon.
            if (displayInfo.MatchPercent == "")
                return;

            var rectSize = GetMaximumTranslationOriginSize(g, font);
            var rectBorder = new Rectangle(location, rectSize);

            if (adaptedTranslation)
            {
                using (var p = new Pen(Brushes.Gray))
                {
                    // The width is reduced by one so that the right edge of the outline falls
                    // inside the box.
                    g.DrawRectangle(p, rectBorder.X, rectBorder.Y, rectBorder.Width - 1, rectBorder.Height);
                }
                DrawTextAndIcon(g, displayInfo.MatchPercent, font, rectBorder, Color.Gray, displayInfo.Icon);
            }
            else
            {
                // The brush is built from a rectangle shifted one pixel left, so the gradient
                // starts just outside the filled area. The rectangle is a struct, so restoring X
                // afterwards leaves the brush unchanged.
                rectBorder.X -= 1;
                using (var brush = new LinearGradientBrush(rectBorder, displayInfo.BackColor1, displayInfo.BackColor2, LinearGradientMode.ForwardDiagonal))
                {
                    rectBorder.X += 1;
                    g.FillRectangle(brush, rectBorder);
                }

                DrawTextAndIcon(g, displayInfo.MatchPercent, font, rectBorder, displayInfo.TextColor, displayInfo.Icon);
            }
        }

        private static void DrawTextAndIcon(Graphics g, string matchPercent, Font font, Rectangle rectBorder, Color textColor, Icon icon)
        {
            if (icon != null)
            {
                // The icon is a square as tall as the box, with its left edge placed 1.1 heights
                // in from the right. For example, a height of 16 and Right of 60 give 60 -
                // ceil(17.6) = 42.
                var iconLocation = new Point(rectBorder.Right - (int)Math.Ceiling(rectBorder.Height * 1.1), rectBorder.Top);
                var iconBounds = new Rectangle(iconLocation, new Size(rectBorder.Height, rectBorder.Height));
                // A copy of the icon is made at the DPI-scaled size of 16 and disposed right after
                // drawing.
                using (var icon16 = new Icon(icon, DpiAwareUtil.GetIconSizeForCurrentDpi(16)))
                {
                    // The text area loses the icon's width so the text never overlaps it.
                    rectBorder.Width -= iconBounds.Width;
                    g.DrawIcon(icon16, iconBounds);
                }
                // A left inset of 8.5% of the remaining width is rounded. For example, a remaining
                // width of 44 gives round(3.74) = 4, and the right-aligned text then sits against
                // the icon.
                var pad = (int)Math.Round(rectBorder.Width * 0.085, 0);
                rectBorder.X += pad;
                TextRenderer.DrawText(g, matchPercent, font, rectBorder, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
                rectBorder.X -= pad;
            }
            else
            {
                TextRenderer.DrawText(g, matchPercent, font, rectBorder, textColor, TextFormat);
            }
        }
    }
}
