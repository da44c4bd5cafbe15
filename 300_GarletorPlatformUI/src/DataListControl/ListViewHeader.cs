using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// Helper function for list view headers
    /// </summary>
    public class ListViewHeader
    {
        #region Constants
        /// <summary>
        /// Defines the state of the header
        /// </summary>
        public enum HeaderState
        {
            /// <summary>
            /// Normal header state
            /// </summary>
            Normal,

            /// <summary>
            /// Header state for when the mouse cursor is over the header
            /// </summary>
            Hover,

            /// <summary>
            /// Header state for when the mouse button is being pressed
            /// </summary>
            Pressed
        }

        /// <summary>
        /// Defines the sort order of the header
        /// </summary>
        public enum HeaderSort
        {
            /// <summary>
            /// Header is not sorted
            /// </summary>
            None,

            /// <summary>
            /// List is sorted ascending
            /// </summary>
            Up,

            /// <summary>
            /// List is sorted descending
            /// </summary>
            Down
        }
        #endregion

        #region Private members

        /// <summary>
        /// Colour of the hand-drawn sort triangle used only on the themed path; the unthemed path
        /// uses bitmaps from the image list instead.
        /// </summary>
        private static readonly Color SORT = Color.FromArgb(172, 168, 153);
        /// <summary>
        /// Built once per process and shared by every header; it is never disposed.
        /// </summary>
        private static readonly ImageList _imageList = CreateImageList();

        /// <summary>
        /// Loads the sort-arrow bitmaps from the DataList resources. The unthemed painter reads
        /// index 0 as the down arrow and index 1 as the up arrow, so the stream must hold at least
        /// those two 16x16 images in that order.
        /// </summary>
        private static ImageList CreateImageList()
        {
            ResourceManager resources = new ResourceManager(typeof(DataList));
            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth8Bit;
            imageList.ImageSize = new Size(16, 16);
            imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            imageList.TransparentColor = Color.Transparent;
            return imageList;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Retrieves the preferred width for a header
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="showText">Boolean indicating if text should be shown</param>
        /// <param name="text">Header text</param>
        /// <param name="font">Font to use to draw header text</param>
        /// <param name="image">Image in the header</param>
        /// <returns>Width in pixels</returns>
        public static int GetPreferredHeaderWidth(Graphics g, bool showText, String text, Font font, Image image)
        {
            // The 9 pixels of left padding match the x start used by PaintHeaderThemed.
            int width = 9;

            if (image != null)
            {
                // The image takes its width plus 2 pixels of spacing, the same advance the
                // painters use.
                width = width + image.Width + 2;
            }
            if (showText)
            {
                // Fractional widths are truncated. With no image and text measuring 40.7 pixels,
                // the result is 9 + 40 + 27 = 76.
                width = width + (int)g.MeasureString(text, font).Width;
            }

            // Right-hand room for the sort marker and edge padding, so a sorted column does not
            // clip its text.
            width += 27;

            return width;
        }

        /// <summary>
        /// Paint the header to the given graphics object
        /// </summary>
        /// <param name="g">Graphics object to paint to</param>
        /// <param name="r">Bounding rectangle</param>
        /// <param name="showText">Indicates whether the text should be shown</param>
        /// <param name="text">Text to show in the header</param>
        /// <param name="state">State to draw the header in</param>
        /// <param name="sort">Sort settings for the header</param>
        /// <param name="font">Font to draw header text</param>
        /// <param name="alignment">Alignment of the text</param>
        /// <param name="nativeOffset">Offset on the X axis (on non-Win XP systems)</param>
        public static void PaintHeader(Graphics g, Rectangle r, bool showText, String text, HeaderState state,
            HeaderSort sort, Font font, StringAlignment alignment, int nativeOffset)
        {
            PaintHeader(g, r, showText, text, state, sort, font, alignment, nativeOffset, null);
        }

        /// <summary>
        /// Paint the header to the given graphics object
        /// </summary>
        /// <param name="g">Graphics object to paint to</param>
        /// <param name="r">Bounding rectangle</param>
        /// <param name="showText">Indicates whether the text should be shown</param>
        /// <param name="text">Text to show in the header</param>
        /// <param name="state">State to draw the header in</param>
        /// <param name="sort">Sort settings for the header</param>
        /// <param name="font">Font to draw header text</param>
        /// <param name="alignment">Alignment of the text</param>
        /// <param name="nativeOffset">Offset on the X axis (on non-Win XP systems)</param>
        /// <param name="image">Image that should be shown in the header</param>
        public static void PaintHeader(Graphics g, Rectangle r, bool showText, String text, HeaderState state,
            HeaderSort sort, Font font, StringAlignment alignment, int nativeOffset, Image image)
        {
            // Chooses the visual-style renderer when the application is themed. The classic
            // renderer ignores state and nativeOffset, so headers do not show hover or pressed
            // feedback there.
            if (ThemeUtil.IsAppThemed())
            {
                PaintHeaderThemed(g, r, showText, text, state, sort, font, alignment, nativeOffset, image);
            }
            else
            {
                PaintHeaderNotThemed(g, r, showText, text, sort, font, alignment, image);
            }
        }

        public static void PaintHeaderThemed(Graphics g, Rectangle r, bool showText, String text, HeaderState state,
            HeaderSort sort, Font font, StringAlignment alignment, int nativeOffset, Image image)
        {
            // Only the background is shifted by nativeOffset; the image, text and sort marker stay
            // at r.X.
            Rectangle bgRect = new Rectangle(r.X + nativeOffset, r.Y, r.Width, r.Height);
            // Header part 1 is drawn for text headers and part 3 otherwise; the meaning of these
            // part numbers comes from the theme's HEADER class.
            int part = showText ? 1 : 3;
            int partState = 0;
            // The part state defaults to 0 if the enum gains a value not listed here.
            switch (state)
            {
                case HeaderState.Normal:
                    partState = 1;
                    break;

                case HeaderState.Hover:
                    partState = 2;
                    break;

                case HeaderState.Pressed:
                    partState = 3;
                    break;
            }
            ThemeUtil.DrawBackground(g, "HEADER", part, partState, bgRect);

            int x = 9;
            if (image != null)
            {
                // The image is placed 2 pixels further right than the advance below and is raised
                // 1 pixel from true vertical centre.
                g.DrawImageUnscaled(image, r.X + x + 2, r.Y + ((r.Height - image.Height) / 2) - 1, 0, 0);
                // The stray unary plus has no effect; this is x += image.Width + 2.
                x += + image.Width + 2;
            }

            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.Alignment = alignment;
            // The horizontal alignment value is reused for vertical line alignment, so Far text
            // also aligns to the bottom of textRect.
            format.LineAlignment = alignment;
            format.Trimming = StringTrimming.EllipsisCharacter;
            // Measured against the full header width, so textSize.Width can exceed textRect.Width;
            // the marker placement below clamps against that.
            SizeF textSize = g.MeasureString(text, font, r.Width, format);
            RectangleF textRect = new RectangleF(r.X + x, r.Y + (r.Height - textSize.Height)/2,
                r.Width - 18 - ((sort == HeaderSort.None) ? 0 : 9), textSize.Height);
            if (showText)
                g.DrawString(text, font, SystemBrushes.ControlText, textRect, format);
            if (sort != HeaderSort.None)
            {
                int sortMarkerX;
                if (alignment == StringAlignment.Near)
                {
                    // The marker sits 7 pixels after the visible (possibly ellipsised) end of the
                    // text.
                    sortMarkerX = r.X + x + (int)Math.Min(textSize.Width, textRect.Width) + 7;
                }
                else if (alignment == StringAlignment.Center)
                {
                    // When centred text overflows, the marker is pinned to the right edge, as for
                    // Far alignment.
                    if (textSize.Width > textRect.Width)
                        sortMarkerX = r.X + r.Width - 11;
                    else
                        sortMarkerX = r.X + (int)((textRect.Width - textSize.Width)/2 + textSize.Width) + 7;
                }
                else
                {
                    sortMarkerX = r.X + r.Width - 11;
                }
                // The fixed y of +7 assumes a header height near the default; a taller header
                // leaves the marker high.
                DrawSortThemed(g, sortMarkerX, r.Y + 7, sort);
            }
        }

        /// <summary>
        /// Draws a 9-pixel-wide, 5-row triangle line by line, with the top-left corner at (x, y).
        /// Down is drawn point-down; Up and any other value are drawn point-up.
        /// </summary>
        private static void DrawSortThemed(Graphics g, int x, int y, HeaderSort sort)
        {
            using (Brush sortBrush = new SolidBrush(SORT))
            using (Pen sortPen = new Pen(sortBrush))
            {
                if (sort == HeaderSort.Down)
                {
                    g.DrawLine(sortPen, x, y, x+8, y);
                    g.DrawLine(sortPen, x+1, y+1, x+7, y+1);
                    g.DrawLine(sortPen, x+2, y+2, x+6, y+2);
                    g.DrawLine(sortPen, x+3, y+3, x+5, y+3);
                    // Vertical stroke of length 1 that draws the tip pixel of the down triangle.
                    g.DrawLine(sortPen, x+4, y+3, x+4, y+4);
                }
                else
                {
                    g.DrawLine(sortPen, x + 4, y, x + 4, y + 1);
                    g.DrawLine(sortPen, x + 3, y + 1, x + 5, y + 1);
                    g.DrawLine(sortPen, x + 2, y + 2, x + 6, y + 2);
                    g.DrawLine(sortPen, x + 1, y + 3, x + 7, y + 3);
                    g.DrawLine(sortPen, x + 0, y + 4, x + 8, y + 4);
                }
            }
        }

        public static void PaintHeaderNotThemed(Graphics g, Rectangle r, bool showText, String text, HeaderSort sort,
            Font font, StringAlignment alignment, Image image)
        {
            // Draw the basic button
            ControlPaint.DrawButton(g, r, ButtonState.Normal);

            // The smaller 5-pixel left padding differs from the themed 9, so
            // GetPreferredHeaderWidth slightly over-sizes unthemed headers.
            int x = 5;
            if (image != null)
            {
                g.DrawImageUnscaled(image, r.X + x, r.Y + ((r.Height - image.Height) / 2) - 1, 0, 0);
                x += image.Width + 2;
            }

            int offset = 0;
            if (sort != HeaderSort.None)
            {
                // Get the correct sortimage from the resources
                Image sortimg = (sort == HeaderSort.Down) ? _imageList.Images[0] : _imageList.Images[1];

                // Draw the sorting image to the screen
                g.DrawImageUnscaled(sortimg, r.Left + r.Width - sortimg.Width - 2, (r.Height - sortimg.Height) / 2);
                // Reserves the arrow width plus 4 pixels. The text rectangle keeps x from
                // shrinking the width, as on the themed path.
                offset = sortimg.Width + 4;
            }

            // Shrink the cell rectangle to make room for the sorting image
            if (showText)
            {
                StringFormat format = new StringFormat();
                format.FormatFlags = StringFormatFlags.NoWrap;
                format.Alignment = alignment;
                format.LineAlignment = alignment;
                format.Trimming = StringTrimming.EllipsisCharacter;
                SizeF textSize = g.MeasureString(text, font, r.Width, format);
                RectangleF textRect = new RectangleF(r.X + x, r.Y + (r.Height - textSize.Height) / 2,
                    r.Width - offset, textSize.Height);
                g.DrawString(text, font, Brushes.Black, textRect, format);
            }
        }
        #endregion
    }
}
