/*
 * Internal view controller contract: initialize with a context, supply content and explorer-bar
 * controls, and refresh.
 */
using Garletor.Desktop.IntegrationApi.Interfaces;

namespace Garletor.Desktop.IntegrationApi.Internal
{
    internal interface IViewController
    {
        void Initialize(IViewContext context);
        IUIControl GetContentControl();
        IUIControl GetExplorerBarControl();
        void Refresh();
    }
}
