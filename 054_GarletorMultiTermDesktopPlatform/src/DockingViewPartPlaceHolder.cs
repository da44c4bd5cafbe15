/*
 * An empty UserControl that has only a component container and font-based autoscaling; it adds no
 * child controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class DockingViewPartPlaceHolder : UserControl
	{
		private IContainer components;

		public DockingViewPartPlaceHolder()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
