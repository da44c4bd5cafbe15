// Stand-in for Xceed.Wpf.Toolkit.MessageBox (WPF toolkit): hands on to the WPF message box.
using System.Windows;

namespace Xceed.Wpf.Toolkit
{
	/// <summary>
	/// The toolkit's message box is its own styled window, but this stub shows the standard WPF
	/// one.
	/// </summary>
	public static class MessageBox
	{
		public static MessageBoxResult Show(string messageText)
		{
			return System.Windows.MessageBox.Show(messageText);
		}

		public static MessageBoxResult Show(string messageText, string caption)
		{
			return System.Windows.MessageBox.Show(messageText, caption);
		}

		public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button)
		{
			return System.Windows.MessageBox.Show(messageText, caption, button);
		}

		public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button, MessageBoxImage icon)
		{
			return System.Windows.MessageBox.Show(messageText, caption, button, icon);
		}
	}
}
