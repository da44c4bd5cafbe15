using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// A control that allows only one of its child controls to be active (visible) at any one point in time and resizes to the maximum of the active child's width and height.
	/// </summary>
	public class SingleActiveAutoSizeControlContainer : UserControl
	{
		Control _activeControl = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public SingleActiveAutoSizeControlContainer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The currently active control.
		/// </summary>
		public Control ActiveControl
		{
			get
			{
				return _activeControl;
			}

			set
			{
				// Assigning the control that is already active does nothing, so the other
				// children's visibility is left as it is.
				if (_activeControl != value)
				{
					_activeControl = value;
					// Every other child is hidden, so at most the new active control stays
					// visible, and it is docked to fill the container.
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
		}

		/// <summary>
		/// Returns the largest minimum size of the child controls.
		/// </summary>
		public override Size MinimumSize
		{
			get
			{
				if (DesignMode)
				{
					return base.MinimumSize;
				}

				// Starting from zero means a container with no children reports 0x0, and outside
				// design mode its own MinimumSize setting is never returned.
				Size runningMaximum = new Size(0, 0);
				foreach (Control control in Controls)
				{
					if (runningMaximum.Width < control.MinimumSize.Width)
					{
						runningMaximum.Width = control.MinimumSize.Width;
					}
					if (runningMaximum.Height < control.MinimumSize.Height)
					{
						runningMaximum.Height = control.MinimumSize.Height;
					}
				}
				return runningMaximum;
			}
		}

		/// <summary>
		/// Returns the preferred size of the child controls, if AutoSize is true.
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			if (AutoSize)
			{
				// Width and height are maximized separately, and hidden children count too.
				// Children preferring 100x20 and 40x60 give 100x60, which matches neither child.
				Size runningMaximum = new Size(0, 0);
				foreach (Control control in Controls)
				{
					Size preferredSize = control.GetPreferredSize(proposedSize);
					if (runningMaximum.Width < preferredSize.Width)
					{
						runningMaximum.Width = preferredSize.Width;
					}
					if (runningMaximum.Height < preferredSize.Height)
					{
						runningMaximum.Height = preferredSize.Height;
					}
				}
				// With AutoSize off, the proposed size is returned unchanged.
				proposedSize = runningMaximum;
			}
			return proposedSize;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
