using System;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// Base of a plug-in's view: gives the view's content and explorer bar controls, and is told
    /// when the view is activated.
    /// </summary>
    public abstract class AbstractViewController : Garletor.Desktop.IntegrationApi.Extensions.Internal.AbstractController, IViewController, IDisposable
    {
        /// <summary>
        /// Raised when the view is activated or deactivated; a handler may keep the view active.
        /// </summary>
        public event EventHandler<ActivationChangedEventArgs> ActivationChanged;

        /// <summary>
        /// The view the controller is for; set before the controls are asked for.
        /// </summary>
        protected IViewContext ViewContext { get; private set; }

        public bool IsActive { get; private set; }

        protected virtual void Initialize(IViewContext context)
        {
        }

        protected abstract IUIControl GetContentControl();

        /// <summary>
        /// Null for a view without an explorer bar.
        /// </summary>
        protected virtual IUIControl GetExplorerBarControl()
        {
            return null;
        }

        protected virtual void Refresh()
        {
        }

        /// <summary>
        /// Makes the view the window's active view.
        /// </summary>
        public virtual void Activate()
        {
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// False when a handler keeps the view active.
        /// </summary>
        internal bool OnActivationChanged(bool active)
        {
            var e = new ActivationChangedEventArgs(active);
            ActivationChanged?.Invoke(this, e);
            if (e.Cancel && !active)
            {
                return false;
            }

            IsActive = active;
            return true;
        }

        void IViewController.Initialize(IViewContext context)
        {
            ViewContext = context;
            Initialize(context);
        }

        IUIControl IViewController.GetContentControl()
        {
            return GetContentControl();
        }

        IUIControl IViewController.GetExplorerBarControl()
        {
            return GetExplorerBarControl();
        }

        void IViewController.Refresh()
        {
            Refresh();
        }
    }
}
