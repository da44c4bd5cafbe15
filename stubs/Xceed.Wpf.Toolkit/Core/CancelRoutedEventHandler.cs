// Stand-in for Xceed.Wpf.Toolkit.Core.CancelRoutedEventHandler (WPF toolkit).
namespace Xceed.Wpf.Toolkit.Core
{
	public delegate void CancelRoutedEventHandler(object sender, CancelRoutedEventArgs e);
}
