using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <summary>
    /// Binds one view to its window. OnActivation and OnDeactivation are raised after the view
    /// itself has been activated or deactivated.
    /// </summary>
    public class ViewSite : IViewSite
    {
        public EventHandler OnActivation;
        public EventHandler OnDeactivation;

        public ViewSite(IView view, ISubCommandBars commandBars, IServiceContext serviceContext)
        {
            ViewReference = new ViewReference(view);
            CommandBars = commandBars;
            ServiceContext = serviceContext;
        }

        public IStudioWindow Window => ServiceContext?.Window;

        public IViewReference ViewReference { get; }

        public ISubCommandBars CommandBars { get; }

        public IServiceContext ServiceContext { get; }

        internal void RaiseActivation()
        {
            OnActivation?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseDeactivation()
        {
            OnDeactivation?.Invoke(this, EventArgs.Empty);
        }
    }
}
