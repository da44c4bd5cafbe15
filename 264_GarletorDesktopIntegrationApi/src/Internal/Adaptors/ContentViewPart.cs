/*
 * Wraps a supplied IUIControl as a view part, handing out one adapter that is created on first
 * request and reused afterwards.
 */
using System;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.Platform;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal class ContentViewPart : AbstractViewPart
    {
        private readonly IUIControl _control;
        private readonly Lazy<IInternalUIControl> _internalUIControl;
        public ContentViewPart(IUIControl control)
        {
            _control = control;
            // Construction waits until GetControl first reads Value, and Lazy's default mode
            // builds it only once even across threads.
            _internalUIControl = new Lazy<IInternalUIControl>(()=>new InternalUIControlAdapter(_control));
        }

        public override IInternalUIControl GetControl()
        {
          return _internalUIControl.Value;
        }
    }
}
