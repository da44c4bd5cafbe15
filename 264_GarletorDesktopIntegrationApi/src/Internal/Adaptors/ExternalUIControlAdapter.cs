/*
 * Exposes an internal UI control through the public IUIControl interface, so disposing the adapter
 * disposes the wrapped internal control.
 */
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.Platform;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal class ExternalUIControlAdapter : IUIControl
    {
	    private readonly IInternalUIControl _internalUIControl;

	    public ExternalUIControlAdapter(IInternalUIControl internalUIControl)
	    {
		    _internalUIControl = internalUIControl;
	    }

	    public void Dispose()
	    {
		    _internalUIControl.Dispose();
	    }
    }
}
