/*
 * Busy indicator that shows a bold caption above a row of five bars, one of them lit. The lit bar
 * moves one step right every 150 ms and wraps back to the first. Start creates a new Windows Forms
 * timer whose ticks advance the position and invalidate the control. Stop disposes that timer and
 * resets the position, and Dispose calls Stop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
	public class LoadingGraphic : UserControl
	{
		/// <summary>
		/// Highest bar index, so there are MAXPOS + 1 = 5 bars.
		/// </summary>
		private const int MAXPOS = 4;
		private const int TEXTGRAPHICSPACING = 10;
		private const int BULLETWIDTH = 20;
		private const int BULLETHEIGHT = 8;
		private const int BULLETSPACING = 2;
		private const int INTERVAL = 150;

		private System.Windows.Forms.Timer _timer;
		private int _pos;
		private bool _isRunning;
		

		public LoadingGraphic()
		{
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint, true);
			// Double buffering with all painting done in WM_PAINT keeps the 150 ms repaints from
			// flickering.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			this.Size = new Size(300, 100);
			BackColor = Color.White;
			this.Font = FontUtil.DeriveFont(this.Font, FontStyle.Bold, 16, GraphicsUnit.Pixel);
			Text = ResourceHelper.GetString("LoadingGraphic_Text");
		}

		[Localizable(true)]
		[Browsable(true)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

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
			get
			{
				return _isRunning;
			}
		}

		public void Start()
		{
			_pos = 0;
			_isRunning = true;
			
			_timer = new System.Windows.Forms.Timer();
			_timer.Interval = INTERVAL;
			_timer.Enabled = true;
			_timer.Tick += new EventHandler(_timer_Tick);
			_timer.Start();
		}
		public void Stop()
		{
			_pos = 0;
			if (_timer != null)
			{
				_timer.Stop();
				_timer.Dispose();
				_timer = null;
			}

			_isRunning = false;
		}
		private void AdvanceBullet()
		{
			int oldPos = _pos;
			// Example: the position runs 0, 1, 2, 3, 4 and then back to 0.
			_pos = (_pos + 1) % (MAXPOS + 1);

			Invalidate();
		}

		private Rectangle GetBulletRect(Graphics g, int pos)
		{
			int clientWidth = ClientSize.Width;
			// Centers the row of bars. In a 300 px client the row is 5*20 + 4*2 = 108 px wide, so
			// bar 0 starts at 96 and each following bar is 22 px further right.
			int left = (clientWidth - BULLETWIDTH * (MAXPOS + 1) - BULLETSPACING * MAXPOS) / 2 + pos * (BULLETSPACING + BULLETWIDTH);
			// The bars start 10 px below the measured caption height, so they move when the text
			// or font changes.
			int top = (int)(g.MeasureString(Text, this.Font).Height) + TEXTGRAPHICSPACING;

			return new Rectangle(left, top, BULLETWIDTH, BULLETHEIGHT);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground(pevent);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			
			SizeF textSize = e.Graphics.MeasureString(Text, this.Font);
			int clientWidth = ClientSize.Width;

			//draw text string
			g.DrawString(Text, this.Font, Brushes.Black, GetBulletRect(g, 0).X, 0);

			//draw bullets
			for (int i = 0; i <= MAXPOS; i++)
			{
				Rectangle bulletRect = GetBulletRect(g, i);
				DrawBullet(g, bulletRect, _pos == i);
			}

			base.OnPaint(e);
		}

		private void DrawBullet(Graphics g, Rectangle rect, bool hot)
		{
			// The bar at the current position gets the first color and every other bar gets the
			// second.
			using (Brush brBullet = new SolidBrush(hot ? Color.FromArgb(173, 156, 90) : Color.FromArgb(0, 77, 61)))
			{
				g.FillRectangle(brBullet, rect);
			}
		}

		private void _timer_Tick(object sender, EventArgs e)
		{
			AdvanceBullet();
		}
	}
}
