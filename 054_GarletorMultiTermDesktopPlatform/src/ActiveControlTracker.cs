/*
 * Watches a control and each of its descendants for focus changes, and turns them into one
 * Activated event when focus enters the tree and one Deactivated event when it leaves. Handlers
 * are attached recursively at construction, added to children as they join and removed as they
 * leave; Dispose detaches them all.
 */
using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class ActiveControlTracker: IDisposable
    {
        private Control _control;
        /// <summary>
        /// The last seen ContainsFocus of the root, seeded in the constructor so that focus already
        /// inside the tree does not later raise a spurious Activated.
        /// </summary>
        private bool _containsFocus;
        public event EventHandler Activated;
		public event EventHandler Deactivated;

        public ActiveControlTracker(Control control)
        {
            _control = control;
            _containsFocus = control.ContainsFocus;
            AttachEventHandlers(_control);
        }

		private void AttachEventHandlers(Control control)
        {
            control.GotFocus += control_GotFocus;
            control.LostFocus += control_LostFocus;
            control.ControlAdded += control_ControlAdded;
            control.ControlRemoved += control_ControlRemoved;
            foreach (Control child in control.Controls)
                AttachEventHandlers(child);
        }

		private void DetachEventHandlers(Control control)
        {
            control.GotFocus -= control_GotFocus;
            control.LostFocus -= control_LostFocus;
            control.ControlAdded -= control_ControlAdded;
            control.ControlRemoved -= control_ControlRemoved;
            foreach (Control child in control.Controls)
                DetachEventHandlers(child);
        }

        /// <summary>
        /// Moving focus between two children fires LostFocus and then GotFocus, but ContainsFocus
        /// stays true, so no event is raised; only a real change of state fires one.
        /// </summary>
        void control_LostFocus(object sender, EventArgs e)
        {
			bool containsFocus = _control.ContainsFocus;
			if (containsFocus != _containsFocus)
			{
				_containsFocus = containsFocus;
				if (Deactivated != null)
					Deactivated(this, EventArgs.Empty);
			}
        }

        void control_GotFocus(object sender, EventArgs e)
		{
			bool containsFocus = _control.ContainsFocus;
			if (containsFocus != _containsFocus)
			{
				_containsFocus = containsFocus;
				if (Activated != null)
					Activated(this, EventArgs.Empty);
			}
        }

        /// <summary>
        /// Detaching the removed subtree stops it from reporting focus changes once it is outside
        /// the tree.
        /// </summary>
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
