/*
 * Internal view-part controller contract: initialize, supply a content control, and refresh.
 */
using Garletor.Desktop.IntegrationApi.Interfaces;

namespace Garletor.Desktop.IntegrationApi.Internal
{
    internal interface IViewPartController
    {
        void Initialize();

        IUIControl GetContentControl();

        void Refresh();
    }
}
