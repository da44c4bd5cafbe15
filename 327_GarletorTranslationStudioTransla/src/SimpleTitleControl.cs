/*
 * Lays a bold label beside a left-docked icon box and paints the line itself in OnPaint; setting
 * ShowLine repaints at once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// A dialog's title band: its icon and text, with a line under them when <see cref="ShowLine"/> is set.
	/// </summary>
	public class SimpleTitleControl : UserControl
	{
		private readonly PictureBox _iconBox;
		private readonly Label _textLabel;
		private bool _showLine;

		public SimpleTitleControl()
		{
			_iconBox = new PictureBox { Dock = DockStyle.Left, Width = 40, SizeMode = PictureBoxSizeMode.CenterImage };
			_textLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font, FontStyle.Bold) };
			// Added before the icon box because docking places the last added control first, so
			// the box takes its 40 pixels and the label fills the rest.
			Controls.Add(_textLabel);
			Controls.Add(_iconBox);
			Height = 48;
		}

		public Icon TitleIcon
		{
			set { _iconBox.Image = value?.ToBitmap(); }
		}

		public override string Text
		{
			get { return _textLabel.Text; }
			set { _textLabel.Text = value; }
		}

		public bool ShowLine
		{
			get { return _showLine; }
			set
			{
				_showLine = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_showLine)
			{
				// Height - 1 is the bottom pixel row; at 48 high, that is row 47.
				e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
			}
		}
	}
}
