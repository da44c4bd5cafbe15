using System.Windows.Forms;
using System.Drawing;


namespace Garletor.Desktop.Common
{
    # region Class Documentation

    /// <summary>
    /// This class derives from container control and paints a flat border around
    /// a client area. This is useful when you need to contain multiple
    /// controls in one window and distinguish them by border depths. Or you want
    /// to draw a border around something to make it stand out a bit.
    /// </summary>
    # endregion
    public class BorderPanel : ContainerControl
    {
        #region "Class Implementation"
            #region "Constructor"
        public BorderPanel()
        {
            InitializeComponent();
        }
            #endregion

        /// <summary>
        /// Without visual styles the border is drawn by hand as a two-pixel frame. Two lines run
        /// along the top and left edges, and a third line plus a white one run along the bottom and
        /// right.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // With visual styles the border comes from the theme's "LISTVIEW" part instead of the
            // lines below.
            if (ThemeUtil.IsAppThemed())
            {
                ThemeUtil.DrawBackground(e.Graphics, "LISTVIEW", 1, 1, ClientRectangle);   
            }
            else
            {
                // Not themed! Then on your own
                Color black = Color.FromArgb(172, 168, 153);
                Color darkBlue = Color.FromArgb(113, 111, 100);
                Color lightBlue = Color.FromArgb(241, 239, 226);

                using (Brush b = new SolidBrush(black))
                {
                    using (Pen outerTopLeftPen = new Pen(b))
                    {
                        // The right and bottom edges are at Width - 1 and Height - 1 because pixel
                        // coordinates start at 0. For a 100 x 50 panel this outer line runs (0,49)
                        // to (0,0) to (99,0).
                        e.Graphics.DrawLines(outerTopLeftPen, new Point[] {new Point(0, Height - 1), new Point(0, 0), new Point(Width - 1, 0)});
                    }
                }

                using (Brush b = new SolidBrush(darkBlue))
                {
                    using (Pen innerTopLeftPen = new Pen(b))
                    {
                        // The inner ring is one pixel in, ending at Width - 2 and Height - 2.
                        e.Graphics.DrawLines(innerTopLeftPen, new Point[] {new Point(1, Height - 2), new Point(1, 1), new Point(Width - 2, 1)});
                    }
                }

                using (Brush b = new SolidBrush(lightBlue))
                {
                    using (Pen outerBottomRightPen = new Pen(b))
                    {
                        e.Graphics.DrawLines(outerBottomRightPen, new Point[] {new Point(1, Height - 1), new Point(Width - 1, Height - 1), new Point(Width - 1, 1)});
                    }
                    
                    // Pens.White is a shared system pen, so it is not created or disposed here.
                    e.Graphics.DrawLines(Pens.White, new Point[] {new Point(2, Height - 2), new Point(Width - 2, Height - 2), new Point(Width - 2, 2)});
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
        #endregion
    }
}
