/*
 * Shows a welcome page in an embedded web browser at a caller-supplied URL, and hides that page's
 * scrollbars each time a load completes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Garletor.LCStudioIntegration.Common.Account.View
{
	public partial class WelcomeControl
	{
		public WelcomeControl()
		{
			InitializeComponent();
		}

		public void SetIntroductionUrl(string url)
		{
			ControlWebBrowser.Navigate(url);
		}

		private void ControlWebBrowser_LoadCompleted(object sender, NavigationEventArgs e)
		{
			var script = "document.body.style.overflow = 'hidden'; document.body.Scroll='no';";
			WebBrowser wb = (WebBrowser)sender;
			// The script runs through the page's execScript function with the language named
			// explicitly.
			wb.InvokeScript("execScript", new object[] { script, "JavaScript" });
		}
	}
}
