/*
 * Ties a controller to a studio view: activation reads the view id from the class's
 * BindControllerAttribute and makes the matching view active, while the explorer-bar and content
 * controls of the assigned View are wrapped in adapters. Invoke, BeginInvoke and InvokeRequired
 * pass straight through to the studio window.
 */
using System;
using System.Reactive.Linq;
using System.Reflection;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal.Adaptors;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.Platform;

namespace Garletor.Desktop.IntegrationApi.Internal
{
    public abstract class AbstractBindedController : AbstractViewController, IBindedController
    {
        private readonly IStudioWindow _studioWindow;

        protected AbstractBindedController(IStudioWindow studioWindow)
        {
            _studioWindow = studioWindow;
        }

        public override void Activate()
        {
            // If the concrete class lacks BindControllerAttribute, the cast yields null and
            // reading ViewId throws NullReferenceException.
            var viewId = ((BindControllerAttribute) GetType().GetCustomAttribute(typeof(BindControllerAttribute)))
                .ViewId;
            _studioWindow.ActiveView = _studioWindow.Views[viewId];
        }

        /// <summary>
        /// View must be assigned before either control is requested; its setter is internal to this
        /// assembly.
        /// </summary>
        protected override IUIControl GetExplorerBarControl()
        {
            return new ExternalUIControlAdapter(View.GetExplorerBarControl());
        }

        protected override IUIControl GetContentControl()
        {
            return new ExternalUIControlAdapter(View.GetContentControl());
        }

        protected internal Platform.IView View { get; internal set; }

        public object Invoke(Delegate method)
        {
            return _studioWindow.Invoke(method);
        }

        public IAsyncResult BeginInvoke(Delegate method)
        {
            return _studioWindow.BeginInvoke(method);
        }

        public bool InvokeRequired => _studioWindow.InvokeRequired;
    }
}
