using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A label that wraps its text at <see cref="MaxWidth"/> and sizes itself to it, growing in
	/// height as lines are added.
	/// </summary>
	[Designer(typeof(FixedHeightControlDesigner))]
	public class AutoSizeLabel : UserControl
	{
		private bool _updatingLayout;
		private SizeF _textSize;
		private int _maxWidth = 300;

		public AutoSizeLabel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		public int MaxWidth
		{
			get { return _maxWidth; }
			set
			{
				if (value <= 0)
				{
					throw new System.ArgumentException("MaxWidth should be a positive value.", "MaxWidth");
				}
				_maxWidth = value;
				UpdateLayout();
			}
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			UpdateLayout();
		}

		protected override void OnFontChanged(System.EventArgs e)
		{
			base.OnFontChanged(e);
			UpdateLayout();
		}

		private void UpdateLayout()
		{
			try
			{
				_updatingLayout = true;
				using (Graphics g = CreateGraphics())
				{
					// The text wraps at MaxWidth; the size is rounded up so nothing is clipped.
					_textSize = g.MeasureString(Text, Font, MaxWidth);
					ClientSize = new Size((int)System.Math.Ceiling(_textSize.Width), (int)System.Math.Ceiling(_textSize.Height));
				}
			}
			finally
			{
				_updatingLayout = false;
			}
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Brush brush = new SolidBrush(ForeColor))
			{
				e.Graphics.DrawString(Text, Font, brush, new RectangleF(0, 0, _textSize.Width, _textSize.Height));
			}
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			if (_updatingLayout)
			{
				base.OnSizeChanged(e);
				return;
			}
			// The size follows the text; sizes set from outside are put back.
			_updatingLayout = true;
			ClientSize = new Size((int)System.Math.Ceiling(_textSize.Width), (int)System.Math.Ceiling(_textSize.Height));
			_updatingLayout = false;
		}
	}

	/// <summary>
	/// Lets a control be moved but not resized in the designer.
	/// </summary>
	internal class FixedHeightControlDesigner : ControlDesigner
	{
		public override SelectionRules SelectionRules
		{
			get { return SelectionRules.Moveable | SelectionRules.Visible; }
		}
	}
}
