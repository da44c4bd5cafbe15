using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// A control that shows only one of its child controls at any one time, filling it; with a
	/// themed border it draws a one-pixel frame around the child.
	/// </summary>
	public class SingleActiveControlContainer : UserControl
	{
		private Control _activeControl;
		private bool _themedBorder;

		/// <summary>
		/// The control shown; every other child is hidden.
		/// </summary>
		public new Control ActiveControl
		{
			get { return _activeControl; }
			set
			{
				if (_activeControl == value)
				{
					return;
				}

				_activeControl = value;
				foreach (Control control in Controls)
				{
					if (control != value)
					{
						control.Visible = false;
					}
				}

				if (_activeControl != null)
				{
					_activeControl.Dock = DockStyle.Fill;
					_activeControl.Visible = true;
				}
			}
		}

		public bool ThemedBorder
		{
			get { return _themedBorder; }
			set
			{
				_themedBorder = value;
				Padding = value ? new Padding(1) : Padding.Empty;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_themedBorder)
			{
				using (var pen = new Pen(SystemColors.ControlDark))
				{
					e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
				}
			}
		}
	}
}
