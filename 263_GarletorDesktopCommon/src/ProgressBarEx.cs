using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Extended version of the default Windows progress bar control
	/// </summary>
	public class ProgressBarEx : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		private int _minValue = 0;
		private int _value = 0;
		private int _maxValue = 100;
		private bool _showText = true;
		private BorderStyle _borderStyle = BorderStyle.Fixed3D;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ProgressBarEx()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Public properties
		/// <summary>
		/// Gets or sets the minimum value the progress bar can represent.
		/// </summary>
		[DefaultValue(0), Category("Behavior")]
		public int MinValue
		{
			get { return _minValue; }
			set
			{
				// Values that would not keep MinValue below MaxValue are ignored silently. To
				// raise both limits past the current maximum, set MaxValue first.
				if ((MinValue != value) && (value < MaxValue))
				{
					// Set the new minimum value.
					_minValue = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum value the progress bar can represent.
		/// </summary>
		[DefaultValue(100), Category("Behavior")]
		public int MaxValue
		{
			get { return _maxValue; }
			set
			{
				if ((MaxValue != value) && (value > MinValue))
				{
					// Set the new maximum value.
					_maxValue = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the current value for the progress bar.
		/// </summary>
		[DefaultValue(0), Category("Behavior")]
		public int Value
		{
			get { return _value; }
			set
			{
				// A value outside MinValue..MaxValue is dropped without an exception, and the
				// previous value stays.
				if ((Value != value) && (value >= MinValue) && (value <= MaxValue))
				{
					// Set the new value for the ProgressBar.
					_value = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the progress bar should show the current value as text.
		/// </summary>
		[DefaultValue(true), Category("Behavior")]
		public bool ShowText
		{
			get { return _showText; }
			set
			{
				if (ShowText != value)
				{
					_showText = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the border style.
		/// </summary>
		[DefaultValue(BorderStyle.Fixed3D)]
		public BorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set
			{
				_borderStyle = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Don't paint the Control's background (because it flickers).
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>
		/// Paint the ProgressBarEx control.
		/// </summary>
		/// <param name="e">A PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			// Value is scaled over the MinValue..MaxValue range to the pixel width, so Value 50 on
			// the default 0..100 range and 272-pixel control fills 136 pixels.
			int iWidth = (int)((((long)Value - MinValue) * Width) / ((long)MaxValue - MinValue));
			// Small values can round down to nothing: Value 1 on a 50-pixel control gives 0, which
			// is then raised to 1.
			if (Value > MinValue)
			{
				// Above 0% show some of the bar
				iWidth = Math.Max(1, iWidth);
			}

			// BackColor paints the filled part on the left, and white paints the remainder, so
			// together they cover the whole client area.
			using (Brush backBrush = new SolidBrush(BackColor))
			{
				g.FillRectangle(backBrush, 0, 0, iWidth, Height);
			}

			using (Brush fillBrush = new SolidBrush(Color.White))
			{
				g.FillRectangle(fillBrush, iWidth, 0, Width - iWidth, Height);
			}

			if (ShowText)
			{
				// Display the percentage value as text
				string sText = (((long)Value - MinValue) * 100 / ((long)MaxValue - MinValue)).ToString() + "%";
				SizeF sizeText = g.MeasureString(sText, Font);
				// Centres the label vertically; the StringFormat below centres it horizontally
				// across the full width.
				int yText = (int)((Height - sizeText.Height) / 2);

				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Center;

				// The label is drawn twice with opposite clips: white over the fill and ForeColor
				// over the unfilled part, so it stays readable where the fill edge crosses it.
				using (Brush backBrush = new SolidBrush(Color.White))
				{
					g.Clip = new Region(new Rectangle(0, 0, iWidth, Height));
					g.DrawString(sText, Font, backBrush, new RectangleF(0, yText, Width, sizeText.Height), stringFormat);
				}

				using (Brush foreBrush = new SolidBrush(ForeColor))
				{
					g.Clip = new Region(new Rectangle(iWidth, 0, Width - iWidth, Height));
					g.DrawString(sText, Font, foreBrush, new RectangleF(0, yText, Width, sizeText.Height), stringFormat);
				}
			}

			switch (BorderStyle)
			{
				case BorderStyle.FixedSingle:
					g.DrawRectangle(Pens.Black, 1, 1, Width - 2, Height - 2);
					break;
				case BorderStyle.Fixed3D:
					ControlPaint.DrawBorder3D(g, 0, 0, Width, Height, Border3DStyle.Sunken, Border3DSide.Left);
					ControlPaint.DrawBorder3D(g, 0, 0, Width, Height, Border3DStyle.Sunken, Border3DSide.Right);
					ControlPaint.DrawBorder3D(g, 0, 0, Width, Height, Border3DStyle.Sunken, Border3DSide.Top);
					ControlPaint.DrawBorder3D(g, 0, 0, Width, Height, Border3DStyle.Sunken, Border3DSide.Bottom);
					break;
				case BorderStyle.None:
					break;
			}

			base.OnPaint(e);
		}

		/// <summary>
		/// Trigger a repaint when the size of the Control changes.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			this.Invalidate();

			base.OnResize(e);
		}
		#endregion Public properties

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Highlight;
			this.Name = "ProgressBarEx";
			this.Size = new System.Drawing.Size(272, 24);
		}
		#endregion Component Designer generated code
	}
}
