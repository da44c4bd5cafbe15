using System;
using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// This condition evaluates to true when the active view is a docking view.
    /// </summary>
    public class ActiveDockingViewCondition : AbstractServiceContextAwareCondition
    {
        /// <summary>
        /// Subscribes to changes of the active view.
        /// </summary>
        protected override void OnServiceContextChanged()
        {
            // The handler is never removed here, so each change of the service context adds one
            // more subscription.
            ServiceContext.Window.ActiveViewChanged += Window_ActiveViewChanged;
        }

        /// <summary>
        /// Updates the value when the active view changes.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="eventArgs">Event</param>
        protected virtual void Window_ActiveViewChanged(object sender, EventArgs eventArgs)
        {
            // A derived override must call this base method, or the condition value goes stale.
            UpdateValue();
        }

        /// <summary>
        /// Gets the value of the ActiveDockingViewCondition
        /// </summary>
        /// <inheritdoc />
        protected override bool GetValue()
        {
            // True only when an active view exists and its View is an AbstractDockingView; any
            // other view type gives false.
            return ActiveDockingView != null;
        }

        /// <summary>
        /// Gets the active view as a docking view, or null if it is none.
        /// </summary>
        protected virtual AbstractDockingView ActiveDockingView
        {
            get
            {
                if (ServiceContext.Window.ActiveView != null)
                {
                    // The as cast yields null for views that are not docking views instead of
                    // throwing.
                    return ServiceContext.Window.ActiveView.View as AbstractDockingView;
                }
                return null;
            }
        }
    }
}
