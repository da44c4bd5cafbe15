using System;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Properties;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// This condition checks if action can be executed.
    /// </summary>
    /// <remarks>
    /// This condition evaluates to true only if the active view is a docking view that holds more than one view part.
    /// </remarks>
    public class SelectViewPartCondition: ActiveDockingViewCondition
    {
        /// <summary>
        /// Holds the docking view whose part events are currently hooked, so they can be unhooked
        /// when the active view changes.
        /// </summary>
        private AbstractDockingView _abstractDockingView = null;
        /// <summary>
        /// Updates the docking view.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="eventArgs">Event</param>
        protected override void Window_ActiveViewChanged(object sender, EventArgs eventArgs)
        {
            // Recomputes the value first; the part count is checked again later whenever a part is
            // added or removed.
            base.Window_ActiveViewChanged(sender, eventArgs);
            if (_abstractDockingView != null)
            {
                // Detaching from the previous view stops its part changes from driving this
                // condition.
                _abstractDockingView.ViewPartAdded -= ActiveDockingView_ViewPartAdded;
                _abstractDockingView.ViewPartRemoved -= ActiveDockingView_ViewPartRemoved;
            }

            _abstractDockingView = ActiveDockingView;

            if (_abstractDockingView != null)
            {
                // Adding or removing parts can move the count across 1, so those events must
                // update the value too.
                _abstractDockingView.ViewPartAdded += ActiveDockingView_ViewPartAdded;
                _abstractDockingView.ViewPartRemoved += ActiveDockingView_ViewPartRemoved;
            }

        }
        private void ActiveDockingView_ViewPartAdded(IViewWithParts view, IViewPartReference viewPartReference)
        {
            UpdateValue();
        }
        private void ActiveDockingView_ViewPartRemoved(IViewWithParts view, IViewPartReference viewPartReference)
        {
            UpdateValue();
        }
        /// <summary>
        /// Gets the value of the SelectViewPartCondition
        /// </summary>
        /// <inheritdoc />
        protected override bool GetValue()
        {
            // The base check runs first, so ActiveDockingView is not null when the count is read.
            return base.GetValue() && ActiveDockingView.ViewParts.Count>1;
        }

        protected override AbstractDockingView ActiveDockingView
        {
            get
            {
                if (ServiceContext.Window.ActiveView!=null)
                {
                    return ServiceContext.Window.ActiveView.View as AbstractDockingView;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
