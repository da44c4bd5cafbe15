/*
 * Shows the Placeholder text as a grey hint by swapping the box's background. A change of text,
 * focus or placeholder, or loading, calls ShowPlaceholder, which paints the hint only while the
 * box is empty and unfocused, and plain white otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Garletor.LCStudioIntegration.Common.UI
{
	/// <summary>
	/// A text box that shows a grey hint while it is empty and has no focus.
	/// </summary>
	public class TextBoxWithPlaceholder : TextBox
	{
		public static readonly DependencyProperty PlaceholderProperty =
			DependencyProperty.Register("Placeholder", typeof(string), typeof(TextBoxWithPlaceholder),
				new UIPropertyMetadata(string.Empty, (d, e) => ((TextBoxWithPlaceholder)d).ShowPlaceholder()));

		public TextBoxWithPlaceholder()
		{
			TextChanged += (s, e) => ShowPlaceholder();
			GotFocus += (s, e) => ShowPlaceholder();
			LostFocus += (s, e) => ShowPlaceholder();
			// Loaded paints the first hint, since a box that starts empty may see no text or focus
			// event.
			Loaded += (s, e) => ShowPlaceholder();
		}

		public string Placeholder
		{
			get { return (string)GetValue(PlaceholderProperty); }
			set { SetValue(PlaceholderProperty, value); }
		}

		private void ShowPlaceholder()
		{
			Background = string.IsNullOrEmpty(Text) && !IsFocused
				? PlaceholderBrush.Create(Placeholder)
				: Brushes.White;
		}
	}
}
