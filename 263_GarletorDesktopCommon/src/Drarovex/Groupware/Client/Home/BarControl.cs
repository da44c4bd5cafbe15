using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Drarovex.Groupware.Client.Home
{
	/// <summary>
	/// Summary description for BarControl.
	/// </summary>
	public class BarControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		public BarControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// ResizeRedraw is needed because the gradient depends on the client size; without it,
			// a resize would repaint only the newly exposed area.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// The background is skipped because OnPaint fills the whole client rectangle.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			//Overriden to prevent flicker
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics;
			GraphicsPath path;

			graphics = e.Graphics;

			path = new GraphicsPath();
			path.AddRectangle(this.ClientRectangle);
			using (PathGradientBrush brush = new PathGradientBrush(path))
			{
				// The gradient center sits at the left edge, 10 pixels down; at the default
				// 16-pixel height that is in the lower part of the bar.
				brush.CenterPoint = new Point(0, 10);
				brush.CenterColor = this.ForeColor;
				// The colors follow the rectangle corners in this order: top-left, top-right,
				// bottom-right, bottom-left. ForeColor is on the left side and BackColor on the
				// right, so the bar fades left to right.
				brush.SurroundColors = new Color[]
				{
					this.ForeColor,
					this.BackColor,
					this.BackColor,
					this.ForeColor
				};
				
				graphics.FillPath(brush, path);
			}

			base.OnPaint(e);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.White;
			this.ForeColor = System.Drawing.SystemColors.Highlight;
			this.Name = "BarControl";
			this.Size = new System.Drawing.Size(712, 16);
		}
		#endregion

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
	}
}
