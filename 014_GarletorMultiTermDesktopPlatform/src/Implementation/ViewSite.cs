/*
 * Connects one view to the studio window that hosts it. Each site gets its own service context
 * layered on the window's context, with the view's plugin services registered under the view's id,
 * and its own sub command bars created from that context. Activation and deactivation are driven
 * from outside through OnActivate and OnDeactivate, which forward to the view, show or hide the
 * sub command bars in the parent, and then invoke the public OnActivation or OnDeactivation
 * handlers.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    internal class ViewSite : IViewSite
    {
        private StudioWindow _window;
        private IViewReference _viewReference;
        private ISubCommandBars _viewCommandBars;
        private IServiceContext _serviceContext;

        public EventHandler OnActivation;
        public EventHandler OnDeactivation;
        
        public ViewSite(StudioWindow window, IViewReference viewReference)
        {
            _window = window;
            _viewReference = viewReference;
            // The context and its plugin services are set up before the command bars because
            // CreateSubCommandBars is given that context.
            _serviceContext = new Services.ServiceContext(window, window.ServiceContext);
            _serviceContext.RegisterPluginServices(viewReference.Id);
            _viewCommandBars = window.CommandBars.CreateSubCommandBars(_serviceContext);
        }
        #region IViewSite Members

        public IStudio Studio
        {
            get { return _window.Studio; }
        }

        public IStudioWindow Window
        {
            get { return _window; }
        }

        public IViewReference ViewReference
        {
            get { return _viewReference; }
        }

        public ICommandBars CommandBars
        {
            get { return _viewCommandBars; }
        }

        public IServiceContext ServiceContext
        {
            get { return _serviceContext; }
        }

        /// <summary>
        /// The title is held by the window per view reference, so reading and writing go through
        /// the window rather than a field here.
        /// </summary>
        public string ViewTitle
        {
            get { return _window.GetViewTitle(_viewReference); }
            set { _window.SetViewTitle(_viewReference, value); }
        }

        public bool IsActive
        {
            // Both sides are IViewReference, so this is a reference comparison between the
            // window's active view and this site's reference.
            get { return Window.ActiveView == _viewReference; }
        }

        #endregion

        /// <summary>
        /// The view is told first; the command bars become visible and the handler runs afterwards.
        /// </summary>
        internal void OnActivate()
        {
            _viewReference.View.OnActivate();
            _viewCommandBars.VisibleInParent = true;
            if (OnActivation != null)
            {
                OnActivation(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The view can refuse deactivation by returning false; its command bars then stay visible,
        /// yet OnDeactivation is invoked either way and the caller receives the view's answer.
        /// </summary>
        internal bool OnDeactivate()
        {
            bool result = _viewReference.View.OnDeactivate();
            if (result)
            {
                _viewCommandBars.VisibleInParent = false;
            }
            if (OnDeactivation != null)
            {
                OnDeactivation(this, EventArgs.Empty);
            }
            return result;
        }
    }
}
