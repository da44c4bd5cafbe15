/*
 * Raises Activated when keyboard focus enters a control's subtree from outside it. Focus handlers
 * are attached to the control and, recursively, to every descendant. ControlAdded and
 * ControlRemoved keep that set of handlers current as children come and go. Each focus event
 * compares the root's ContainsFocus with the cached state, so focus moving between two children
 * raises nothing. Dispose detaches the handlers from the whole current tree.
 */
using System;
using System.Windows.Forms;

namespace Garletor.Platform.UI
{
    internal class ActiveControlTracker : IDisposable
    {
        private readonly Control _control;
        private bool _containsFocus;

        public event EventHandler Activated;

        public ActiveControlTracker(Control control)
        {
            _control = control;
            // The cache is seeded from the current state, so a tracker created while the control
            // already holds focus raises nothing until focus leaves and returns.
            _containsFocus = control.ContainsFocus;
            AttachEventHandlers(_control);
        }

        private void AttachEventHandlers(Control control)
        {
            control.GotFocus += control_GotFocus;
            control.LostFocus += control_LostFocus;

            control.ControlAdded += control_ControlAdded;
            control.ControlRemoved += control_ControlRemoved;

            foreach (Control childControl in control.Controls)
            {
                AttachEventHandlers(childControl);
            }
        }

        private void DetachEventHandlers(Control control)
        {
            control.GotFocus -= control_GotFocus;
            control.LostFocus -= control_LostFocus;

            control.ControlAdded -= control_ControlAdded;
            control.ControlRemoved -= control_ControlRemoved;

            foreach (Control childControl in control.Controls)
            {
                DetachEventHandlers(childControl);
            }
        }

        void control_LostFocus(object sender, EventArgs e)
        {
            // Losing focus only updates the cache, so that the next GotFocus inside the tree
            // counts as a new activation.
            var focus = _control.ContainsFocus;
            if (focus != _containsFocus)
            {
                _containsFocus = focus;
            }
        }

        void control_GotFocus(object sender, EventArgs e)
        {
            var focus = _control.ContainsFocus;
            if (focus != _containsFocus)
            {
                _containsFocus = focus;
                Activated?.Invoke(this, EventArgs.Empty);
            }
        }

        void control_ControlRemoved(object sender, ControlEventArgs e)
        {
            DetachEventHandlers(e.Control);
        }

        void control_ControlAdded(object sender, ControlEventArgs e)
        {
            AttachEventHandlers(e.Control);
        }

        public void Dispose()
        {
            DetachEventHandlers(_control);
        }
    }
}
