// Stand-in for Xceed.Wpf.Toolkit.Core.CancelRoutedEventArgs (WPF toolkit): routed event data a handler can cancel.
using System.Windows;

namespace Xceed.Wpf.Toolkit.Core
{
	public class CancelRoutedEventArgs : RoutedEventArgs
	{
		public CancelRoutedEventArgs()
		{
		}

		public CancelRoutedEventArgs(RoutedEvent routedEvent) : base(routedEvent)
		{
		}

		public CancelRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
		{
		}

		public bool Cancel { get; set; }
	}
}
