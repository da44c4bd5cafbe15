using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Garletor.LCStudioIntegration.Common.UI
{
	/// <summary>
	/// A password box that shows a grey hint while it is empty and has no focus. The password box
	/// itself cannot be derived from, so it is held as the content.
	/// </summary>
	public class PasswordBoxWithPlaceholder : ContentControl
	{
		public static readonly DependencyProperty PlaceholderProperty =
			DependencyProperty.Register("Placeholder", typeof(string), typeof(PasswordBoxWithPlaceholder),
				new UIPropertyMetadata(string.Empty, (d, e) => ((PasswordBoxWithPlaceholder)d).ShowPlaceholder()));

		private readonly PasswordBox _passwordBox = new PasswordBox();

		public PasswordBoxWithPlaceholder()
		{
			Content = _passwordBox;
			_passwordBox.PasswordChanged += (s, e) => ShowPlaceholder();
			_passwordBox.GotFocus += (s, e) => ShowPlaceholder();
			_passwordBox.LostFocus += (s, e) => ShowPlaceholder();
			Loaded += (s, e) => ShowPlaceholder();
		}

		public string Placeholder
		{
			get { return (string)GetValue(PlaceholderProperty); }
			set { SetValue(PlaceholderProperty, value); }
		}

		public string Password
		{
			get { return _passwordBox.Password; }
			set { _passwordBox.Password = value; }
		}

		private void ShowPlaceholder()
		{
			_passwordBox.Background = string.IsNullOrEmpty(_passwordBox.Password) && !_passwordBox.IsFocused
				? PlaceholderBrush.Create(Placeholder)
				: Brushes.White;
		}
	}
}
