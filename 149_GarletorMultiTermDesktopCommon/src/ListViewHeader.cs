/*
 * Static helpers that size and paint list view column headers. The themed path draws ThemeUtil's
 * HEADER background plus a hand-drawn sort triangle. The classic path draws a button face plus a
 * sort arrow image from an image list loaded once from resources. Both paths draw an optional
 * icon, then the caption without wrapping and with an ellipsis, leaving room for the sort mark.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Provides methods to draw list view headers.
    /// </summary>
    public class ListViewHeader
    {
        public enum HeaderSort { None, Up, Down };
        public enum HeaderState { Normal, Hover, Pressed };

        /// <summary>
        /// Gray used for the themed sort triangle.
        /// </summary>
        static private readonly Color SORT = Color.FromArgb(172, 168, 153);
        private static ImageList _imageList;


        static ListViewHeader()
        {
            // The image list is loaded from the resources of the DataList type;
            // PaintHeaderNotThemed uses image 0 for Down and image 1 for Up.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataList));
            _imageList = new ImageList();
            _imageList.ColorDepth = ColorDepth.Depth8Bit;
            _imageList.ImageSize = new Size(16, 16);
            _imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            _imageList.TransparentColor = System.Drawing.Color.Transparent;
        }


        public static int GetPreferredHeaderWidth(Graphics g, bool showText, string text, Font font, Image image)
        {
            // Sum of 9 px left padding, the image width plus 2, the measured text width when
            // shown, and a fixed 27 px. Example: a 16 px image and 40 px of text give 9+18+40+27 =
            // 94.
            int width = 9;
            if (image != null)
                width += image.Width + 2;
            if (showText)
                width += (int)g.MeasureString(text, font).Width;
            width += 27;
            return width;

        }
        public static void PaintHeader(Graphics g, Rectangle r, bool showText, string text, HeaderState state,
            HeaderSort sort, Font font, StringAlignment alignment, int nativeOffset)
        {
            PaintHeader(g, r, showText, text, state, sort, font, alignment, nativeOffset, null);
        }
        public static void PaintHeader(Graphics g, Rectangle r, bool showText, string text, HeaderState state,
            HeaderSort sort, Font font, StringAlignment alignment, int nativeOffset, Image image)
        {
            // The theme state is checked on every call, so a theme switch takes effect on the next
            // paint.
            if (ThemeUtil.IsAppThemed())
            {
                PaintHeaderThemed(g, r, showText, text, state, sort, font, alignment, nativeOffset, image);
            }
            else
            {
                PaintHeaderNotThemed(g, r, showText, text, state, sort, font, alignment, nativeOffset, image);
            }
        }
        public static void PaintHeaderThemed(Graphics g, Rectangle r, bool showText, string text, HeaderState state,
            HeaderSort sort, Font font, StringAlignment alignment, int nativeOffset, Image image)
        {
            // Only the background is moved by nativeOffset; the icon, text and sort mark are
            // placed from the unshifted r.
            Rectangle backgroundBounds = new Rectangle(r.X + nativeOffset, r.Y, r.Width, r.Height);
            // The value passed to DrawBackground depends only on showText, and the state index
            // follows HeaderState as 1, 2 or 3.
            int itemState = (showText) ? 1 : 3;
            int itemStateIndex = 0;
            switch (state)
            {
                case HeaderState.Normal:
                    itemStateIndex = 1;
                    break;
                case HeaderState.Hover:
                    itemStateIndex = 2;
                    break;
                case HeaderState.Pressed:
                    itemStateIndex = 3;
                    break;
            }

            ThemeUtil.DrawBackground(g, "HEADER", itemState, itemStateIndex, backgroundBounds);
            int layoutStart = 9;
            if (image != null)
            {
                // The icon is drawn 11 px from the left and centered vertically, raised by 1 px.
                g.DrawImageUnscaled(image, r.X + layoutStart + 2, r.Y + (r.Height - image.Height) / 2 - 1, 0, 0);
                layoutStart += image.Width + 2;
            }
            StringFormat stFormat = new StringFormat();
            stFormat.FormatFlags = StringFormatFlags.NoWrap;
            stFormat.Alignment = alignment;
            stFormat.LineAlignment = alignment;
            stFormat.Trimming = StringTrimming.EllipsisCharacter;

            SizeF s = g.MeasureString(text, font, r.Width, stFormat);
            // The text width leaves 18 px, plus 9 more when a sort mark will be drawn.
            RectangleF textBounds = new RectangleF(r.X + layoutStart, r.Y + (r.Height - s.Height) / 2, r.Width - 18 - ((sort == HeaderSort.None) ? 0 : 9), s.Height);

            if (showText)
                g.DrawString(text, font, SystemBrushes.ControlText, textBounds, stFormat);
            if (sort != HeaderSort.None)
            {
                int x;
                // The triangle follows the end of the text by 7 px for Near alignment, and is
                // pinned 11 px from the right edge for Far, or for Center when the text overflows.
                // Example: Near, r.X 0, no image, 50 px of text in a 100 px header gives x =
                // 0+9+50+7 = 66.
                if (alignment == StringAlignment.Near)
                {
                    x = r.X + layoutStart + (int)(Math.Min(s.Width, textBounds.Width)) + 7;
                }
                else if (alignment == StringAlignment.Center)
                {
                    if (s.Width > textBounds.Width)
                        x = r.X + r.Width - 11;
                    else
                        x = r.X + (int)((textBounds.Width - s.Width) / 2 + s.Width) + 7;
                }
                else
                {
                    x = r.X + r.Width - 11;
                }
                // The triangle top is 7 px below the header top regardless of header height.
                ListViewHeader.DrawSortThemed(g, x, r.Y + 7, sort);
            }
        }
        /// <summary>
        /// Draws a 9 px wide, 5 px tall triangle from horizontal lines that shrink by a pixel on
        /// each side; it points down for Down and up otherwise.
        /// </summary>
        private static void DrawSortThemed(Graphics g, int x, int y, HeaderSort sort)
        {
            using (Brush brush = new SolidBrush(ListViewHeader.SORT))
            {
                using (Pen pen = new Pen(brush))
                {
                    if (sort == HeaderSort.Down)
                    {
                        g.DrawLine(pen, x, y, x + 8, y);
                        g.DrawLine(pen, x + 1, y + 1, x + 7, y + 1);
                        g.DrawLine(pen, x + 2, y + 2, x + 6, y + 2);
                        g.DrawLine(pen, x + 3, y + 3, x + 5, y + 3);
                        g.DrawLine(pen, x + 4, y + 3, x + 4, y + 4);
                    }
                    else
                    {
                        g.DrawLine(pen, x + 4, y, x + 4, y + 1);
                        g.DrawLine(pen, x + 3, y + 1, x + 5, y + 1);
                        g.DrawLine(pen, x + 2, y + 2, x + 6, y + 2);
                        g.DrawLine(pen, x + 1, y + 3, x + 7, y + 3);
                        g.DrawLine(pen, x, y + 4, x + 8, y + 4);
                    }
                }
            }
        }
        public static void PaintHeaderNotThemed(Graphics g, Rectangle r, bool showText, string text, HeaderState state, 
            HeaderSort sort, Font font, StringAlignment alignment, int nativeOffset, Image image)
        {
            // The face is always drawn as Normal, so state and nativeOffset have no effect in this
            // path.
            ControlPaint.DrawButton(g, r, ButtonState.Normal);
            Image im = null;

            // The left padding here is 5 px, against 9 in the themed path and in
            // GetPreferredHeaderWidth.
            int layoutStart = 5;
            if (image != null)
            {
                g.DrawImageUnscaled(image, r.X + layoutStart, r.Y + (r.Height - image.Height) / 2-1,0,0);
                layoutStart += image.Width + 2;
            }

            switch (sort)
            {
                case HeaderSort.Down:
                    im = _imageList.Images[0];
                    break;
                case HeaderSort.Up:
                    im = _imageList.Images[1];
                    break;
                case HeaderSort.None:
                    break;
            }
            if (im != null)
                g.DrawImageUnscaled(im, r.Left + r.Width - im.Width - 2, (r.Height - im.Height) / 2);
            if (showText)
            {
                StringFormat stFormat = new StringFormat();
                stFormat.FormatFlags = StringFormatFlags.NoWrap;
                stFormat.Alignment = alignment;
                stFormat.LineAlignment = alignment;
                stFormat.Trimming = StringTrimming.EllipsisCharacter;
                SizeF s = g.MeasureString(text, font, r.Width, stFormat);
                // When sorted, the text is narrowed by the arrow width plus 4; im is non-null for
                // both Down and Up.
                RectangleF textBounds = new RectangleF(r.X + layoutStart, r.Y + (r.Height - s.Height) / 2, r.Width - ((sort == HeaderSort.None) ? 0 : im.Width + 4), s.Height);
                g.DrawString(text, font, Brushes.Black, textBounds, stFormat);
            }
        }
    }
}
