/*
 * Percentage bar, from 0 to 100, that the user can drag to set its value. Pressing within two
 * pixels of the filled end starts editing. While editing, painting follows the mouse, and
 * releasing the button commits the value and raises ValueChanged. The percentage text is drawn
 * twice with clipping, so it reads white over the filled part and in ForeColor over the rest. Up
 * and Down are passed to a DataList.BodyControl parent so that row navigation keeps working while
 * this control has focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public class ProgressBarEditor : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private int _value = 0;
		private bool _isEditing;
		private bool _readOnly;
		public event EventHandler ValueChanged;

		public ProgressBarEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		[DefaultValue(0), Category("Behavior")]
		public int Value
		{
			get { return _value; }
			set
			{
				// Values outside 0..100 are ignored rather than clamped, and setting Value never
				// raises ValueChanged.
				if (Value != value && value >= 0 && value <= 100)
				{
					_value = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Arrow keys are claimed as input keys so they reach OnKeyDown instead of moving focus to
		/// another control.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			if(keyData == Keys.Down || keyData == Keys.Up)
				return true;
			if(keyData == Keys.Left || keyData == Keys.Right)
				return true;
			return base.IsInputKey (keyData);
		}

		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		public bool ReadOnly
		{
			get { return _readOnly; }
			set { _readOnly = value; }
		}

		/// <summary>
		/// Left empty so the background is not erased; OnPaint's two borders and two fills cover
		/// every pixel.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (Brush selectedBrush = new SolidBrush(SystemColors.Highlight))
			{
				using (Pen selectedPen = new Pen(selectedBrush))
				{
					g.DrawRectangle(selectedPen, 0, 0, Width - 1, Height - 1);
				}
			}
			g.DrawRectangle(Pens.Black, 1, 1, Width - 3, Height - 3);
			int value = _isEditing
				? GetValue(PointToClient(Control.MousePosition).X) : Value;
			// Filled width in pixels inside the 2-pixel border; for example, value 50 on a control
			// 104 wide fills 50 pixels. Any non-zero value shows at least 1 pixel.
			int pxChunk = value * (Width - 4) / 100;
			if (value > 0)
				pxChunk = Math.Max(1, pxChunk);
			using (Brush progressBrush = new SolidBrush(Color.Blue))
				g.FillRectangle(progressBrush, 2, 2, pxChunk, Height - 4);
			using (Brush remainder = new SolidBrush(Color.White))
				g.FillRectangle(remainder, 2 + pxChunk, 2, Width - 4 - pxChunk, Height - 4);
			string text = value.ToString() + "%";
			SizeF ss = g.MeasureString(text, Font);
			// Centres the text vertically inside the outer border and shifts it down one pixel.
			int top = 1 + (int) ((Height - 2 - ss.Height)/2) + 1;
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			using (Brush bright = new SolidBrush(Color.White))
			{
				// First pass: white text clipped to the filled part. The second pass draws the
				// rest in ForeColor.
				g.Clip = new Region(new Rectangle(0, 0, pxChunk, Height));
				g.DrawString(text, Font, bright, new RectangleF(0, top, Width, ss.Height), format);
			}
			using (Brush dark = new SolidBrush(ForeColor))
			{
				g.Clip = new Region(new Rectangle(pxChunk, 0, Width - pxChunk, Height));
				g.DrawString(text, Font, dark, new RectangleF(0, top, Width, ss.Height), format);
			}
			base.OnPaint(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			if(_isEditing)
			{
				Cursor = Cursors.VSplit;
				Invalidate();
			}
			else if(IsInResizingArea(e.X, e.Y) && !ReadOnly)
			{
				Cursor = Cursors.VSplit;
			}
			else
			{
				Cursor = Cursors.Default;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// Editing starts only when the press lands on the bar's current end and the control is
			// not read-only.
			if (!_isEditing && !ReadOnly && IsInResizingArea(e.X, e.Y))
			{
				_isEditing = true;
			}
		}
	
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			Cursor = Cursors.Default;
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp (e);
			if (_isEditing)
			{
				// The value is read from the release point before _isEditing is cleared.
				// ValueChanged is raised even when the value did not change.
				int value = GetValue(e.X);
				_isEditing = false;
				Cursor = Cursors.VSplit;
				Value = value;
				OnValueChanged();
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Up and Down go to the list body instead of this control, and base handling is
			// skipped for them.
			if(Parent is DataList.BodyControl)
			{
				if(e.KeyData == Keys.Up || e.KeyData == Keys.Down)
				{
					((DataList.BodyControl)Parent).SendKeyDown(e);
					return;
				}
			}
			base.OnKeyDown (e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp (e);
		}

		protected override void OnResize(EventArgs e)
		{
			Invalidate();
			base.OnResize (e);
		}

		/// <summary>
		/// True when x is within 2 pixels of the filled end; for example, Value 50 on a control 104
		/// wide puts the end at offset 50, so x from 50 to 54 counts. y is not checked.
		/// </summary>
		private bool IsInResizingArea(int x, int y)
		{
			int v = Value * (Width - 4) / 100;
			return Math.Abs(x - 2 - v) <= 2;
		}

		private int GetValue(int x)
		{
			// Maps a pixel to a percentage and clamps it to 0..100; for example, x 52 on a control
			// 104 wide gives 50, and x 0 gives 0.
			int val = 100 * (x - 2) / (Width - 4);
			if (val < 0)
				return 0;
			else if (val > 100)
				return 100;
			return val;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Highlight;
			this.Name = "ProgressBarEditor";
			this.Size = new System.Drawing.Size(272, 24);
		}
		#endregion
	}
}
