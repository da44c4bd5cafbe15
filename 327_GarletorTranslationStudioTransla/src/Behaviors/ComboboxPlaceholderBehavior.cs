/*
 * Provides an attached Placeholder string for ComboBox controls. When the property is set, the
 * placeholder is written into an empty combo box on load and on focus loss. It is cleared again on
 * focus gain if the text still equals it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Behaviors
{
	public class ComboboxPlaceholderBehavior : DependencyObject
	{
		public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.RegisterAttached(
			"Placeholder", typeof(string), typeof(ComboboxPlaceholderBehavior),
			new PropertyMetadata(null, PlaceholderChanged));

		/// <summary>
		/// Runs on every value change. Handlers are removed before being re-added, so setting the
		/// property repeatedly never attaches duplicates. Setting it to null leaves the combo box
		/// with no handlers.
		/// </summary>
		private static void PlaceholderChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
		{
			if (!(dependencyObject is ComboBox textBox)) return;

			// ensure we initially show a placeholder if applicable, or remove it if not
			OnLostFocus(textBox, null);

			// unregister existing events first
			textBox.Loaded -= OnLostFocus;
			textBox.LostFocus -= OnLostFocus;
			textBox.GotFocus -= OnGotFocus;

			// check if this is just a preexisting property being set to null
			if (args.NewValue == null) return;
			textBox.Loaded += OnLostFocus;
			textBox.GotFocus += OnGotFocus;
			textBox.LostFocus += OnLostFocus;
		}

		/// <summary>
		/// Also serves as the Loaded handler. Text that is null, empty or only whitespace counts as
		/// empty and is replaced by the placeholder.
		/// </summary>
		private static void OnLostFocus(object sender, RoutedEventArgs routedEventArgs)
		{
			if (!(sender is ComboBox textBox)) return;

			if (string.IsNullOrWhiteSpace(textBox.Text))
			{
				textBox.Text = GetPlaceholder(textBox);
			}
		}

		/// <summary>
		/// Only an exact match with the placeholder is cleared, so any other text the user entered
		/// stays.
		/// </summary>
		private static void OnGotFocus(object sender, RoutedEventArgs routedEventArgs)
		{
			if (!(sender is ComboBox textBox)) return;

			if (textBox.Text == GetPlaceholder(textBox))
			{
				textBox.Text = string.Empty;
			}
		}

		/// <summary>
		/// This setter and getter pair is what lets XAML assign
		/// ComboboxPlaceholderBehavior.Placeholder on a ComboBox.
		/// </summary>
		[AttachedPropertyBrowsableForType(typeof(ComboBox))]
		public static void SetPlaceholder(DependencyObject element, string value)
		{
			element.SetValue(PlaceholderProperty, value);
		}

		[AttachedPropertyBrowsableForType(typeof(ComboBox))]
		public static string GetPlaceholder(DependencyObject element)
		{
			return (string)element.GetValue(PlaceholderProperty);
		}
	}
}
