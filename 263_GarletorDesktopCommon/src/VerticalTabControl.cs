/*
 * Draws a TabControl whose tabs stand on the left or right edge, with their text turned sideways.
 * When ThemeUtil.IsAppThemed() reports true, the control paints itself through OnPaint; otherwise
 * native drawing is kept, and WM_THEMECHANGED re-runs this choice. OnPaint draws the unselected
 * tabs, then a frame around the selected page, then the selected tab on top. Each tab is rendered
 * into a horizontal bitmap, rotated according to Alignment and copied onto the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Garletor.Desktop.Common {
    public class VerticalTabControl : TabControl {

        /// <summary>
        /// BORDER outlines the selected page frame in OnPaint, and SELECTED_BACK draws the line
        /// just inside it.
        /// </summary>
        private static Color BORDER = Color.FromArgb(145, 155, 156);
        private static Color LINE1 = Color.FromArgb(230, 139, 44);
        private static Color LINE2 = Color.FromArgb(255, 199, 60);
        private static Color SELECTED_BACK = Color.FromArgb(252, 252, 254);
        private static Color BACK = Color.FromArgb(243, 243, 239);
        private static Color LINE3 = Color.FromArgb(145, 167, 180);

        private Container components = null;

        public VerticalTabControl() : base() {
            InitializeComponent();
            UpdateThemeMode();
        }

        protected override void WndProc(ref Message message) {
            // 0x031A is WM_THEMECHANGED; checking again here lets the control switch between owner
            // drawing and native drawing while it runs.
            if (message.Msg == 0x031A /*WM_THEMECHANGED*/) {
                UpdateThemeMode();
            }
            base.WndProc(ref message);
        }

        /// <summary>
        /// When themed, UserPaint sends painting through OnPaint and OwnerDrawFixed keeps all tabs
        /// the same size; when not themed, both go back to native drawing.
        /// </summary>
        private void UpdateThemeMode() {
            SetStyle(ControlStyles.UserPaint, ThemeUtil.IsAppThemed());
            DrawMode = ThemeUtil.IsAppThemed() ? TabDrawMode.OwnerDrawFixed : TabDrawMode.Normal;
        }

        /// <summary>
        /// The order matters: the selected tab is drawn last, so its enlarged bounds paint over its
        /// neighbours and over the frame.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            for (int index = 0; index < TabPages.Count; index++) {
                if(index != SelectedIndex) {
                    if (Alignment == TabAlignment.Left) DrawLeftTab(index);
                    else DrawRightTab(index);
                }
            }

            if (SelectedIndex != -1) {
                //Fill in the border area around the tab
                Graphics g = CreateGraphics();
                Rectangle b = TabPages[SelectedIndex].Bounds;
                // Grows the page bounds into a surrounding frame; page bounds (10, 5, 100, 200)
                // give (7, 3, 104, 203) for Left and (7, 3, 105, 203) for Right.
                Rectangle r = Alignment == TabAlignment.Left ?
                    new Rectangle(b.X - 3, b.Y - 2, b.Width + 4, b.Height + 3) :
                    new Rectangle(b.X - 3, b.Y - 2, b.Width + 5, b.Height + 3);

                g.Clip = new Region(new Rectangle(0, 0, Width, Height));
                using (Brush brush = new SolidBrush(BORDER)) {
                    using (Pen pen = new Pen(brush)) {
                        g.DrawRectangle(pen, r);
                    }
                }
                using (Brush brush = new SolidBrush(SELECTED_BACK)) {
                    using (Pen pen = new Pen(brush)) {
                        // This rectangle is inset by one pixel on every side, which gives the
                        // frame a two-tone edge.
                        g.DrawRectangle(pen, r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2);
                    }
                }
                g.Dispose();
            }

            if (SelectedIndex != -1) {
                if(Alignment == TabAlignment.Left) DrawLeftTab(SelectedIndex);
                else DrawRightTab(SelectedIndex);
            }
        }

        /// <summary>
        /// Renders one tab. The text is drawn horizontally into a bitmap whose width and height are
        /// the tab's height and width, and the bitmap is then rotated so it stands upright in the
        /// tab.
        /// </summary>
        private void DrawLeftTab(int index) {
            TabPage page = TabPages[index];
            Rectangle bounds = GetTabRect(index);

            // An empty tab rectangle would give a zero-size Bitmap, which cannot be created, so
            // such tabs are skipped.
            if (bounds.Width == 0 || bounds.Height == 0) {
                return;
            }

            bool selected = (index == this.SelectedIndex);
            bool hot = bounds.Contains(this.PointToClient(Control.MousePosition));

            bool leftAligned = true;

            int translate = 2;

            //Adjust bounds to account for border
            if (selected) {
                bounds.Y -= 2;
                bounds.Height += 4;
            }
            else {
                bounds.X += 2;
                bounds.Width -= 2;

                // Neighbours stretch five pixels toward the selected tab: the next one stretches
                // upward, and the previous one stretches downward, with its text offset translate
                // going from 2 to 7.
                if (index == SelectedIndex + 1) {
                    //For some reason, the tabs after the selected tab are not resized properly, 
                    //         so manually extended them to touch the "selected" tab.
                    bounds.Y -= 5;
                    bounds.Height += 5;
                }
                else if (index == SelectedIndex - 1) {
                    bounds.Height += 5;
                    translate += 5;
                }
            }

            Graphics graphics = this.CreateGraphics();
            graphics.Clip = new Region(bounds);

            StringFormat format = new StringFormat();
            // The text is measured with bounds.Height as its layout width, because after rotation
            // it runs along the tab's long side.
            SizeF textSize = graphics.MeasureString(page.Text, this.Font, bounds.Height, format);

            // Width and height are swapped: a tab 24 wide and 80 tall gets an 80 by 24 bitmap,
            // which becomes 24 by 80 after the quarter turn.
            Bitmap bitmap = new Bitmap(bounds.Height, bounds.Width);
            Graphics g = Graphics.FromImage(bitmap);

            // Chooses the part passed to ThemeUtil.DrawBackground: 4 for a lone tab; with
            // leftAligned true, 3 for the first tab and 2 for the last; otherwise 1. The state is
            // 3 when the tab is selected, 2 when the mouse is over it, and 1 otherwise.
            int tabType = 1;
            if (TabPages.Count == 1) {
                tabType = 4;
            } else if (index == 0) {
                tabType = leftAligned ? 3 : 2;
            } else if (index == TabPages.Count - 1) {
                tabType = leftAligned ? 2 : 3;
            }
            int stateType = 1;
            if (selected) stateType = 3;
            else if (hot) stateType = 2;
            ThemeUtil.DrawBackground(g, "TAB", tabType, stateType, 0, 0, bitmap.Width, bitmap.Height);

            int imagePad = 0;
            Image image = null;
            if (ImageList != null && page.ImageIndex != -1) {
                image = ImageList.Images[page.ImageIndex];
                imagePad = image.Height + 2;
            }

            // The text starts at translate plus imagePad and is centred across the bitmap height;
            // a 24-pixel bitmap with 15-pixel text gives y = (24 - 15) / 2 = 4.
            g.DrawString(
                page.Text,
                this.Font,
                SystemBrushes.WindowText,
                translate + imagePad,
                (bitmap.Height - (int)textSize.Height) / 2,
                format
            );

            g.Dispose();

            // The rotation follows the current Alignment, not the method's name; with any other
            // alignment the bitmap is drawn without rotation.
            if (Alignment == TabAlignment.Left) {
                bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
            else if (Alignment == TabAlignment.Right) {
                bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
            }

            graphics.DrawImageUnscaled(bitmap, bounds.X, bounds.Y);
            bitmap.Dispose();

            if (image != null) {
                // The icon is drawn without rotation, centred across the tab and ending translate
                // pixels above its bottom; bounds (0, 10, 24, 80), a 16-pixel icon and translate 2
                // put it at (4, 72).
                graphics.DrawImageUnscaled(image,
                    bounds.X + (bounds.Width - image.Width) / 2,
                    bounds.Y + bounds.Height - translate - image.Height
                );
            }
            graphics.Dispose();
        }

        /// <summary>
        /// Follows the same steps as DrawLeftTab with right-side geometry. The selected tab only
        /// grows two pixels downward, and unselected tabs keep their X but lose two pixels of
        /// width. With leftAligned false, the first tab gets part 2 and the last gets part 3.
        /// </summary>
        private void DrawRightTab(int index) {
            TabPage page = TabPages[index];
            Rectangle bounds = GetTabRect(index);

            if (bounds.Width == 0 || bounds.Height == 0) {
                return;
            }

            bool selected = (index == this.SelectedIndex);
            bool hot = bounds.Contains(this.PointToClient(Control.MousePosition));

            bool leftAligned = false;

            int translate = 2;

            //Adjust bounds to account for border
            if (selected) {
                bounds.Height += 2;
            }
            else {
                bounds.Width -= 2;

                if (index == SelectedIndex + 1) {
                    //For some reason, the tabs after the selected tab are not resized properly, 
                    //         so manually extended them to touch the "selected" tab.
                    bounds.Y -= 5;
                    bounds.Height += 5;
                }
                else if (index == SelectedIndex - 1) {
                    bounds.Height += 5;
                    translate += 5;
                }
            }

            Graphics graphics = this.CreateGraphics();
            graphics.Clip = new Region(bounds);

            StringFormat format = new StringFormat();
            SizeF textSize = graphics.MeasureString(page.Text, this.Font, bounds.Height, format);

            Bitmap bitmap = new Bitmap(bounds.Height, bounds.Width);
          
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);          

            int tabType = 1;
            if (TabPages.Count == 1) {
                tabType = 4;
            } else if (index == 0) {
                tabType = 2;
            } else if (index == TabPages.Count - 1) {
                tabType = 3;
            }
            int stateType = 1;
            if (selected) stateType = 3;
            else if (hot) stateType = 2;
            ThemeUtil.DrawBackground(g, "TAB", tabType, stateType, 0, 0, bitmap.Width, bitmap.Height);

            int imagePad = 0;
            Image image = null;
            if (ImageList != null && page.ImageIndex != -1) {
                image = ImageList.Images[page.ImageIndex];
                imagePad = image.Height + 2;
            }

            g.DrawString(
                page.Text,
                this.Font,
                SystemBrushes.WindowText,
                translate + imagePad,
                (bitmap.Height - (int)textSize.Height) / 2,
                format
            );

            g.Dispose();

            if (Alignment == TabAlignment.Left) {
                bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
            else if (Alignment == TabAlignment.Right) {
                bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
            }

            graphics.DrawImageUnscaled(bitmap, bounds.X, bounds.Y);
            bitmap.Dispose();

            if (image != null) {
                graphics.DrawImageUnscaled(image,
                    bounds.X + (bounds.Width - image.Width) / 2,
                    bounds.Y + bounds.Height - translate - image.Height
                );
            }
            graphics.Dispose();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Defaults: tabs on the right edge, hot tracking on, and Multiline, which side-aligned
        /// tabs use.
        /// </summary>
        private void InitializeComponent() {
            this.Alignment = TabAlignment.Right;
            this.HotTrack = true;
            this.Multiline = true;
        }
        #endregion

    }
}
