/*
 * Raises one event when the user asks for a context menu on a Windows Forms control, either by
 * releasing the right mouse button or by pressing the Apps key or Shift+F10. The event carries a
 * screen point and whether the keyboard triggered it. The constructor subscribes to the control's
 * MouseUp and KeyDown, and Dispose removes both handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Common
{
    public class ContextMenuHandler: IDisposable
    {
        /// <summary>
        /// Kept so Dispose can detach the same handlers the constructor attached.
        /// </summary>
        private readonly Control _control;

        public event EventHandler<ContextMenuShowingEventArgs> ShowContextMenu;

        public ContextMenuHandler(Control control)
        {
            if (control.ContextMenu != null || control.ContextMenuStrip != null)
                throw new ArgumentException("The ContextMenuHandler class can only be used for controls that have no standard context menu.");
            _control = control;
            _control.KeyDown += _control_KeyDown;
            _control.MouseUp += _control_MouseUp;
        }

        private void _control_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Control.MousePosition is already in screen coordinates; false marks a mouse
                // request.
                ShowContextMenu?.Invoke(this, new ContextMenuShowingEventArgs(Control.MousePosition, false));
            }
        }

        private void _control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps || (e.KeyCode == Keys.F10 && e.Modifiers == Keys.Shift))
            {
                // Checked here because the event is invoked directly below rather than with
                // ?.Invoke.
                if (ShowContextMenu != null)
                {
                    Point p;
                    // Uses the cursor if it lies inside the client area, otherwise the control's
                    // centre; for a 200x100 control that is client point (100,50), converted to
                    // screen coordinates.
                    if (_control.ClientRectangle.Contains(_control.PointToClient(Control.MousePosition)))
                        p = Control.MousePosition;
                    else
                        p = _control.PointToScreen(new Point(_control.Width / 2, _control.Height / 2));
                    ShowContextMenu(this, new ContextMenuShowingEventArgs(p, true));
                }
            }
        }

        public void Dispose()
        {
            _control.KeyDown -= _control_KeyDown;
            _control.MouseUp -= _control_MouseUp;
        }
    }
}
