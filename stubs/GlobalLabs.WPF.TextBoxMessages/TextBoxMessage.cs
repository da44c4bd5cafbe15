// Stand-in for GlobalLabs.WPF.TextBoxMessages (a WPF helper library): the message attached to a text box, kept as set.
using System.Windows;

namespace GlobalLabs.WPF.TextBoxMessages
{
	public static class TextBoxMessage
	{
		public static readonly DependencyProperty MessageProperty =
			DependencyProperty.RegisterAttached("Message", typeof(string), typeof(TextBoxMessage), new PropertyMetadata(null));

		public static string GetMessage(DependencyObject obj) => (string)obj.GetValue(MessageProperty);

		public static void SetMessage(DependencyObject obj, string value) => obj.SetValue(MessageProperty, value);
	}
}
