/*
 * Shows an animated loading indicator: a line of text above a centred row of five bullets, one of
 * them highlighted, with a timer moving the highlight one step every 150 ms and wrapping back to
 * the first. Start resets the position and creates the timer; Stop disposes the timer and resets
 * the position and IsRunning; Dispose calls Stop. All positions are recomputed on each paint from
 * the client width and the measured text height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Garletor.Platform.UI.DataListControl
{
    public class LoadingGraphic : System.Windows.Forms.UserControl
    {
        private Timer _timer = null;
        /// <summary>
        /// Bullet positions run from 0 to MAXPOS, so the row holds five bullets.
        /// </summary>
        private const int MAXPOS = 4;
        private const int TEXTGRAPHICSPACING = 10;
        private const int BULLETWIDTH = 20;
        private const int BULLETHEIGHT = 8;
        private const int BULLETSPACING = 2;
        private const int INTERVAL = 150; //ms
        private int _pos;

        public LoadingGraphic()
        {
            this.InitializeComponent();
            // User painting with double buffering, all in WM_PAINT, lets each tick redraw the
            // control without flicker from a separate background erase.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.Size = new Size(300, 100);
            this.BackColor = Color.White;
            // Keeps the current font family and character set but sets a bold 16-pixel size.
            this.Font = new Font(Font.FontFamily, 16, FontStyle.Bold, GraphicsUnit.Pixel, Font.GdiCharSet, Font.GdiVerticalFont);
            Text = StringResources.LoadingGraphic_Text;
        }

		/// <summary>
		/// Overriding Text only to add these attributes makes it localizable and visible in the
		/// designer's property grid.
		/// </summary>
		[Localizable(true)]
		[Browsable(true)]
		public override string Text { get => base.Text; set => base.Text = value; }

		private void InitializeComponent()
        {
            this.Name = "LoadingGraphic";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Stop();
            }
            base.Dispose(disposing);
        }



        public bool IsRunning
        {
            get; private set;
        }

        public void Start()
        {
            _pos = 0;
            IsRunning = true;
            // This is the Windows Forms timer, so Tick runs on the UI thread and can call
            // Invalidate directly.
            _timer = new Timer { Interval = INTERVAL, Enabled = true };
            _timer.Tick += _timer_Tick;
            _timer.Start();
        }

        public void Stop()
        {
            _pos = 0;
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer        = null;
            }
            IsRunning = false;
        }

        private void AdvanceBullet()
        {
            // The position wraps from 4 back to 0, and Invalidate triggers the repaint that moves
            // the highlight.
            _pos = (_pos + 1) % (MAXPOS+1);
            Invalidate();
        }

        private Rectangle GetBulletRect(Graphics g, int pos)
        {
            int width = ClientSize.Width;

            // The row of five 20 px bullets with four 2 px gaps is 108 px wide and centred; at a
            // width of 300 the first bullet is at (300 - 108) / 2 = 96, and position 2 at 96 + 2 *
            // 22 = 140.
            int x = ((width - (MAXPOS + 1) * BULLETWIDTH - MAXPOS * BULLETSPACING) / 2) + ((pos) * (BULLETWIDTH + BULLETSPACING));
            // Bullets sit 10 px below the measured height of the text, which is drawn from the
            // top.
            int y = (int)g.MeasureString(Text, Font).Height + TEXTGRAPHICSPACING;

            return new Rectangle(x, y, BULLETWIDTH, BULLETHEIGHT);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;

            //draw text
            g.DrawString(Text, Font, Brushes.Black, GetBulletRect(g, 0).X, 0);

            for (var j = 0; j <= MAXPOS; j++)
            {
                var rect = GetBulletRect(g, j);

                // Only the bullet at the current position is drawn in the highlight colour.
                DrawBullet(g, rect, _pos == j);
            }

            base.OnPaint(e);
        }

        private void DrawBullet(Graphics g, Rectangle rect, bool hot)
        {
            using (Brush brush = new SolidBrush(hot ? Color.FromArgb(173, 156, 90) : Color.FromArgb(0, 77, 61)))
            {
                g.FillRectangle(brush, rect);
            }
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            AdvanceBullet();
        }

    }
}
