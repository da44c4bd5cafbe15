using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// This class provides generic ContextMenu handling for Controls that don't have their own handling.
	/// </summary>
	/// <remarks>This class is not thread safe - it must be called from the UI thread.</remarks>
	public class ContextMenuHandler : IDisposable
	{
		private readonly Control _control;

		/// <summary>
		/// Constructs an instance of the ContextMenu handler.
		/// </summary>
		/// <param name="control">The control to attach the handler to. Must not already have its own ContextMenu or ContextMenuStrip</param>
		/// <exception cref="ArgumentException">The control already has an attached ContextMenu or ContextMenuStrip</exception>
		public ContextMenuHandler(Control control)
		{
			// Refuses controls that already have a standard menu, since that menu would also
			// respond to the same right-click and two menus would open.
			if (control.ContextMenu != null || control.ContextMenuStrip != null)
			{
				throw new ArgumentException(@"The ContextMenuHandler class can only be used for controls that have no standard context menu.");
			}
			_control = control;
			_control.KeyDown += _control_KeyDown;
			_control.MouseUp += _control_MouseUp;
		}

		private void _control_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Mouse-raised requests open at the cursor, in screen coordinates.
				ShowContextMenu?.Invoke(this, new ContextMenuShowingEventArgs(Control.MousePosition, false));
			}
		}

		private void _control_KeyDown(object sender, KeyEventArgs e)
		{
			// Apps and Shift+F10 are the standard Windows keyboard shortcuts for a context menu;
			// Modifiers must equal Shift exactly, so Ctrl+Shift+F10 does not qualify.
			if (e.KeyCode == Keys.Apps || (e.KeyCode == Keys.F10 && e.Modifiers == Keys.Shift))
			{
				if (ShowContextMenu != null)
				{
					// The fallback is the control's centre in screen coordinates; a 200x100
					// control anchors at client point (100, 50).
					var at = _control.ClientRectangle.Contains(_control.PointToClient(Control.MousePosition))
						? Control.MousePosition
						: _control.PointToScreen(new System.Drawing.Point(_control.Width / 2, _control.Height / 2));

					ShowContextMenu(this, new ContextMenuShowingEventArgs(at, true));
				}
			}
		}

		/// <summary>
		/// This event will be triggered when an event would trigger a context menu to be displayed.
		/// </summary>
		public event EventHandler<ContextMenuShowingEventArgs> ShowContextMenu;

		/// <summary>
		/// Detaches both handlers so the control stops raising the event; the control itself is not
		/// disposed.
		/// </summary>
		public void Dispose()
		{
			_control.KeyDown -= _control_KeyDown;
			_control.MouseUp -= _control_MouseUp;
		}
	}
}
