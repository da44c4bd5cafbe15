/*
 * Gives a TextBox an attached Placeholder text that appears as a PlaceholderAdorner while the box
 * is empty and unfocused. Setting the property removes any shown adorner, detaches the event
 * handlers and, for a non-null value, attaches them again and tries to show the hint. The adorner
 * is added on Loaded and LostFocus, removed on GotFocus and rebuilt on every text change.
 * AddAdorner checks focus and emptiness, so typing hides the hint and clearing the box while
 * unfocused shows it again.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Garletor.Desktop.Platform.WPF.Behaviors.DataGridPlaceholder
{
	public class TextBoxPlaceholderBehavior : DependencyObject
	{
		public static readonly DependencyProperty PlaceholderProperty =
			DependencyProperty.RegisterAttached("Placeholder", typeof(string), typeof(TextBoxPlaceholderBehavior),
				new PropertyMetadata(null, PlaceholderChanged));

		private static void PlaceholderChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
		{
			if (dependencyObject is TextBox textBox)
			{
				RemoveAdorner(textBox);
				if (args.NewValue != null)
				{
					// The handler ignores its event arguments, so null is passed to show the hint
					// straight away.
					OnLostFocus(textBox, null);
				}
				// Handlers are always detached first, so setting the property again does not
				// attach them twice.
				textBox.TextChanged -= OnTextChanged;
				textBox.Loaded -= OnLostFocus;
				textBox.LostFocus -= OnLostFocus;
				textBox.GotFocus -= OnGotFocus;

				if (args.NewValue != null)
				{
					// Loaded reuses the LostFocus handler, because the adorner layer may not exist
					// before the box is loaded; AddAdorner does nothing while the layer is null.
					textBox.Loaded += OnLostFocus;
					textBox.TextChanged += OnTextChanged;
					textBox.GotFocus += OnGotFocus;
					textBox.LostFocus += OnLostFocus;
				}
			}
		}

		private static void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			var textBox = (TextBox) sender;
			// Removing and then re-adding means the hint is shown only if the new text is empty
			// and the box is not focused.
			RemoveAdorner(textBox);
			AddAdorner(textBox);
		}

		private static void OnLostFocus(object sender, RoutedEventArgs routedEventArgs)
		{
			var textBox = (TextBox) sender;
			AddAdorner(textBox);
		}

		private static void OnGotFocus(object sender, RoutedEventArgs routedEventArgs)
		{
			var textBox = (TextBox) sender;
			RemoveAdorner(textBox);
		}

		[AttachedPropertyBrowsableForType(typeof(TextBox))]
		public static void SetPlaceholder(DependencyObject element, string value)
		{
			element.SetValue(PlaceholderProperty, value);
		}

		[AttachedPropertyBrowsableForType(typeof(TextBox))]
		public static string GetPlaceholder(DependencyObject element)
		{
			return (string) element.GetValue(PlaceholderProperty);
		}

		private static void AddAdorner(TextBox textBox)
		{
			if (!textBox.IsFocused && string.IsNullOrEmpty(textBox.Text))
			{
				var adornerLayer = AdornerLayer.GetAdornerLayer(textBox);
				// The comparison with true also covers a missing layer or a null adorner list, and
				// it prevents a second placeholder adorner from being stacked on the box.
				if (adornerLayer?.GetAdorners(textBox)?.Any(a => a is PlaceholderAdorner) != true)
				{
					adornerLayer?.Add(new PlaceholderAdorner(textBox, GetPlaceholder(textBox)));
				}
			}
		}

		private static void RemoveAdorner(TextBox textBox)
		{
			var adornerLayer = AdornerLayer.GetAdornerLayer(textBox);
			// Only the first PlaceholderAdorner found is removed.
			var adorner = adornerLayer?.GetAdorners(textBox)?.FirstOrDefault(a => a is PlaceholderAdorner);
			if (adorner != null)
			{
				adornerLayer?.Remove(adorner);
			}
		}
	}
}
