using System;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.IntegrationApi.Internal;
using Garletor.Desktop.Platform;

namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// Base of a plug-in's view part: gives the part's control, and is told when the part is
    /// activated, shown or hidden; handlers may refuse a deactivation or a hide.
    /// </summary>
    public abstract class AbstractViewPartController : Garletor.Desktop.IntegrationApi.Extensions.Internal.AbstractController, IViewPartController
    {
        public EventHandler<ActivationChangedEventArgs> ActivationChanged;

        public EventHandler<VisibilityChangedEventArgs> VisibilityChanged;

        /// <summary>
        /// The platform's view part that shows this controller.
        /// </summary>
        public AbstractViewPart ViewPart { get; internal set; }

        protected virtual void Initialize()
        {
        }

        protected abstract IUIControl GetContentControl();

        protected virtual void Refresh()
        {
        }

        void IViewPartController.Initialize()
        {
            Initialize();
        }

        IUIControl IViewPartController.GetContentControl()
        {
            return GetContentControl();
        }

        void IViewPartController.Refresh()
        {
            Refresh();
        }
    }
}
