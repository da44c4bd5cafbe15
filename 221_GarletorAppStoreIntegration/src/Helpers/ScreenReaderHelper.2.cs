/*
 * Announces text to screen readers. It adds a collapsed TextBlock, marked as a polite live region,
 * to a panel, raises LiveRegionChanged on the TextBlock's automation peer, then removes it. Both
 * steps run as background-priority dispatcher work.
 */
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Threading;

namespace Garletor.AppStoreIntegration.Helpers
{
	public static class ScreenReaderHelper
	{
		public static void Read(Panel parent, string text)
		{
			parent.Dispatcher.InvokeAsync(() =>
			{
				var accessibleLabel = new TextBlock
				{
					Text = text,
					Visibility = System.Windows.Visibility.Collapsed,
				};

				AutomationProperties.SetLiveSetting(accessibleLabel, AutomationLiveSetting.Polite);

				parent.Children.Add(accessibleLabel);

				// Queued as a second background callback, so the label has already been added to
				// the panel before its peer is fetched and the event is raised.
				Dispatcher.CurrentDispatcher.InvokeAsync(() =>
				{
					var peer = UIElementAutomationPeer.FromElement(accessibleLabel) ??
							   UIElementAutomationPeer.CreatePeerForElement(accessibleLabel);

					peer?.RaiseAutomationEvent(AutomationEvents.LiveRegionChanged);
					parent.Children.Remove(accessibleLabel);
				}, DispatcherPriority.Background);
			}, DispatcherPriority.Background);
		}
	}
}
