/*
 * Raises ShowContextMenu for a control that has no ordinary context menu, on a right mouse button
 * release or on the Apps key or Shift+F10. Mouse requests pass the cursor position; keyboard
 * requests pass the cursor if it is over the control, otherwise the control's centre in screen
 * coordinates. Dispose detaches both handlers.
 */
using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
	public class ContextMenuHandler : IDisposable
	{
		Control _control;

		public event EventHandler<Platform.CommandBars.ContextMenuShowingEventArgs> ShowContextMenu;

		public ContextMenuHandler(Control control)
		{
			if (control.ContextMenu != null || control.ContextMenuStrip != null)
			{
				throw new ArgumentException("The ContextMenuHandler class can only be used for controls that have no standard context menu.");
			}

			_control = control;
			_control.KeyDown += new KeyEventHandler(_control_KeyDown);
			_control.MouseUp += new MouseEventHandler(_control_MouseUp);
		}

		private void _control_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && ShowContextMenu != null)
			{
				// The event args take false for mouse requests and true for keyboard requests.
				ShowContextMenu(this, new Platform.CommandBars.ContextMenuShowingEventArgs(Control.MousePosition, false));
			}
		}

		private void _control_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Apps || (e.KeyCode == Keys.F10 && e.Modifiers == Keys.Shift))
			{
				if (ShowContextMenu != null)
				{
					// For a 200×100 control away from the cursor, client point (100,50) is
					// converted to screen coordinates.
					System.Drawing.Point position = _control.ClientRectangle.Contains(_control.PointToClient(Control.MousePosition)) ? Control.MousePosition : _control.PointToScreen(new System.Drawing.Point(_control.Width / 2, _control.Height / 2));

					ShowContextMenu(this, new Platform.CommandBars.ContextMenuShowingEventArgs(position, true));
				}
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Removing a fresh delegate works because delegates compare equal by target and
			// method.
			_control.KeyDown -= new KeyEventHandler(_control_KeyDown);
			_control.MouseUp -= new MouseEventHandler(_control_MouseUp);
		}

		#endregion
	}
}
