using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.WinForms
{
	/// <summary>
	/// Monitors a <see cref="Control"/> and any child controls and then rasies
	/// an event when any of the controls being monitored gets focus or loses focus.
	/// </summary>
	internal class ActiveControlTracker : IDisposable
	{
		private readonly Control _control;
		/// <summary>
		/// Last observed value of the host's ContainsFocus. Events fire only when a fresh reading
		/// differs from it, so focus moving between monitored controls raises nothing.
		/// </summary>
		private bool _containsFocus;

		/// <summary>
		/// Initializes a new instance of <see cref="ActiveControlTracker"/> with
		/// a host control whose focus will be monitored.
		/// </summary>
		/// <param name="control">The host control.</param>
		public ActiveControlTracker(Control control)
		{
			_control = control;
			// Seeded from the current state so the first change is compared against the real focus
			// rather than a default of false.
			_containsFocus = control.ContainsFocus;

			AttachEventHandlers(_control);
		}

		/// <summary>
		/// Attaches the event handlers for an indiviual control and all
		/// child controls.
		/// </summary>
		/// <param name="control">The control to monitor.</param>
		private void AttachEventHandlers(Control control)
		{
			control.GotFocus += control_GotFocus;
			control.LostFocus += control_LostFocus;
			control.ControlAdded += control_ControlAdded;
			control.ControlRemoved += control_ControlRemoved;

			// Children present now are walked recursively. Controls added later are picked up by
			// control_ControlAdded.
			foreach (Control child in control.Controls)
			{
				AttachEventHandlers(child);
			}
		}

		/// <summary>
		/// Detaches the event handlers for an indiviual control and all
		/// child controls.
		/// </summary>
		/// <param name="control">The control to detach event handlers from.</param>
		private void DetachEventHandlers(Control control)
		{
			control.GotFocus -= control_GotFocus;
			control.LostFocus -= control_LostFocus;
			control.ControlAdded -= control_ControlAdded;
			control.ControlRemoved -= control_ControlRemoved;

			foreach (Control child in control.Controls)
			{
				DetachEventHandlers(child);
			}
		}

		/// <summary>
		/// Occurs when a monitored control loses focus.
		/// </summary>
		public event EventHandler Deactivated;

		private void control_LostFocus(object sender, EventArgs e)
		{
			// Lost focus events are raised when the focus transfers from a parent
			// to its child control. Therefore, it is possible that LostFocus is
			// raised, but none of the monitored controls, including the host control
			// itself, have actually lost focus. In such cases, we need to check
			// if any control has given up focus altogether, otherwise the ContainsFocus
			// property would still return true.
			bool containsFocus = _control.ContainsFocus;

			if (containsFocus != _containsFocus)
			{
				_containsFocus = containsFocus;

				if (Deactivated != null)
				{
					Deactivated(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when a monitored control has received focus.
		/// </summary>
		public event EventHandler Activated;

		private void control_GotFocus(object sender, EventArgs e)
		{
			// Got focus events are raised when the focus transfers from child to parent,
			// in addition when focus is received form another control. Therefore,
			// not all got focus events implicate that the host control has got focus,
			// in such cases, the ContainsFocus property will still return false.
			bool containsFocus = _control.ContainsFocus;

			if (containsFocus != _containsFocus)
			{
				_containsFocus = containsFocus;

				if (Activated != null)
				{
					Activated(this, EventArgs.Empty);
				}
			}
		}

		private void control_ControlRemoved(object sender, ControlEventArgs e)
		{
			// The whole removed subtree is unhooked, so its focus changes no longer drive this
			// instance's events.
			DetachEventHandlers(e.Control);
		}

		private void control_ControlAdded(object sender, ControlEventArgs e)
		{
			// A control added after construction joins the monitoring together with all of its own
			// children.
			AttachEventHandlers(e.Control);
		}

		#region IDisposable Members

		/// <summary>
		/// Disposes of any resources occupied by this instance.
		/// </summary>
		public void Dispose()
		{
			// Only controls still under the host are reached here. Removed ones were already
			// unhooked in control_ControlRemoved.
			DetachEventHandlers(_control);
		}

		#endregion
	}
}
