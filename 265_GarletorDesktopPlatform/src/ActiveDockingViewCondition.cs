/*
 * Evaluates to true while the window's active view is an AbstractDockingView, and recomputes its
 * value whenever the window reports that the active view changed.
 */
using System;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Checks if the active view is a docking view
    /// </summary>
    public class ActiveDockingViewCondition:Extensions.AbstractServiceContextAwareCondition
    {
        #region Public methods
        public ActiveDockingViewCondition()
        { }
        #endregion

        #region AbstractServiceContextAwareCondition override
        protected override void OnServiceContextChanged()
        {
            // Once a service context is available, listens to its window so each active-view
            // change calls UpdateValue, which in turn relies on GetValue.
            ServiceContext.Window.ActiveViewChanged += Window_ActiveViewChanged;
        }
        #endregion

        #region Windows event handling
        protected virtual void Window_ActiveViewChanged(object sender, EventArgs eventArgs)
        {
            UpdateValue();
        }
        #endregion

        protected override bool GetValue()
        {
            return ActiveDockingView != null;
        }

        #region Protected properties
        /// <summary>
        /// The as cast yields null for a view that is not a docking view or when there is no active
        /// view, and GetValue reads that as false.
        /// </summary>
        protected virtual AbstractDockingView ActiveDockingView =>
            ServiceContext.Window.ActiveView as AbstractDockingView;

        #endregion
    }
}
