/*
 * Announces text to screen readers by briefly adding a collapsed TextBlock marked as a polite live
 * region to a panel. It then raises a live-region-changed event for that TextBlock and removes it
 * again.
 */
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Garletor.AppStoreIntegration.Helpers
{
    public static class ScreenReaderHelper
    {
        public static void Read(Panel parent, string text)
        {
            // Queued at background priority on the panel's dispatcher, so the call returns at once
            // and may be made from another thread.
            parent.Dispatcher.InvokeAsync(() =>
            {
                var textBlock = new TextBlock
                {
                    Text = text,
                    Visibility = System.Windows.Visibility.Collapsed
                };

                AutomationProperties.SetLiveSetting(textBlock, AutomationLiveSetting.Polite);
                parent.Children.Add(textBlock);

                // A second background pass runs only after the addition has been processed. Inside
                // this pass, CurrentDispatcher is the panel's dispatcher.
                Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                {
                    var peer = UIElementAutomationPeer.FromElement(textBlock) ?? UIElementAutomationPeer.CreatePeerForElement(textBlock);
                    peer?.RaiseAutomationEvent(AutomationEvents.LiveRegionChanged);
                    // Removed straight after the event is raised, so the panel keeps no extra
                    // children.
                    parent.Children.Remove(textBlock);
                }, DispatcherPriority.Background);
            }, DispatcherPriority.Background);
        }
    }
}
