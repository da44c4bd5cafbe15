/*
 * Declares the handler signature for navigation error events.
 */
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.WinForms
{
	public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserNavigateErrorEventArgs e);
}
