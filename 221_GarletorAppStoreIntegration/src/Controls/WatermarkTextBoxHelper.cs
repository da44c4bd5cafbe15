using System.Windows;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.Controls
{
	/// <summary>
	/// A helper class that contains attached properties to provide watermark textbox.
	/// </summary>
	public class WatermarkTextBoxHelper : DependencyObject
	{
		/// <summary>
		/// Attached to a TextBox. IsWatermarkVisible tracks "text empty and not focused" so a
		/// template can show WatermarkText.
		/// </summary>
		public static readonly DependencyProperty WatermarkTextProperty;

		public static readonly DependencyProperty IsWatermarkVisibleProperty;

		public static readonly DependencyProperty CornerRadiusProperty;

		static WatermarkTextBoxHelper()
		{
			// Handlers are wired only when WatermarkText changes from its default. A box that
			// leaves it unset, or sets it to "Watermark", gets no handlers.
			WatermarkTextProperty = DependencyProperty.RegisterAttached(
				"WatermarkText",
				typeof(string),
				typeof(WatermarkTextBoxHelper),
				new PropertyMetadata("Watermark", OnWatermarkTextChanged));

			IsWatermarkVisibleProperty = DependencyProperty.RegisterAttached(
				"IsWatermarkVisible",
				typeof(bool),
				typeof(WatermarkTextBoxHelper),
				new PropertyMetadata(false));

			CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(WatermarkTextBoxHelper), new PropertyMetadata(new CornerRadius(0)));
		}

		public static void SetCornerRadius(DependencyObject element, CornerRadius value)
		{
			element.SetValue(CornerRadiusProperty, value);
		}

		public static CornerRadius GetCornerRadius(DependencyObject element)
		{
			return (CornerRadius)element.GetValue(CornerRadiusProperty);
		}

		/// <summary>
		/// Gets the watermark text from the specified control.
		/// </summary>
		/// <param name="control">The control from which to get the text.</param>
		public static string GetWatermarkText(DependencyObject control)
		{
			return (string)control.GetValue(WatermarkTextProperty);
		}

		/// <summary>
		/// Gets whether the watermark is visible for the specified control.
		/// </summary>
		/// <param name="control">The control from which to get the value.</param>
		public static bool GetIsWatermarkVisible(DependencyObject control)
		{
			return (bool)control.GetValue(IsWatermarkVisibleProperty);
		}

		/// <summary>
		/// Sets the watermark text on the specified control.
		/// </summary>
		/// <param name="control">The control on which to set the watermark text.</param>
		/// <param name="value">The new text to set.</param>
		public static void SetWatermarkText(DependencyObject control, string value)
		{
			control.SetValue(WatermarkTextProperty, value);
		}

		/// <summary>
		/// Sets whether the watermark is visible or not for the specified control.
		/// </summary>
		/// <param name="control">The control for which to set the visibility value.</param>
		/// <param name="value">The new visibility value.</param>
		public static void SetIsWatermarkVisible(DependencyObject control, bool value)
		{
			control.SetValue(IsWatermarkVisibleProperty, value);
		}

		/// <summary>
		/// Called when the watermark text changes.
		/// </summary>
		/// <param name="control">The control containing the text.</param>
		/// <param name="e">Event data.</param>
		private static void OnWatermarkTextChanged(DependencyObject control, DependencyPropertyChangedEventArgs e)
		{
			// Only valid on a TextBox.
			var text = control as TextBox;
			// This value is provisional. TextChanged recomputes it on Loaded, or below if the box
			// is already loaded.
			SetIsWatermarkVisible(text, !string.IsNullOrEmpty(text.Text));

			// Removing before adding keeps one handler per event when the watermark text changes
			// repeatedly.
			text.LostFocus -= OnControlLostFocus;
			text.LostFocus += OnControlLostFocus;

			text.GotFocus -= OnControlGotFocus;
			text.GotFocus += OnControlGotFocus;

			text.Loaded -= TextChanged;
			text.Loaded += TextChanged;

			// A box that is already loaded will not raise Loaded again, so the state is computed
			// now.
			if (text.IsLoaded)
			{
				TextChanged(text, null);
			}
		}

		/// <summary>
		/// Hooked to Loaded, not to text edits. After loading, visibility changes only on focus
		/// changes.
		/// </summary>
		private static void TextChanged(object sender, RoutedEventArgs e)
		{
			var control = sender as TextBox;

			if (control != null)
			{
				SetIsWatermarkVisible(control, string.IsNullOrEmpty(control.Text) && !control.IsFocused);
			}
		}

		/// <summary>
		/// Focus always hides the watermark.
		/// </summary>
		private static void OnControlGotFocus(object sender, RoutedEventArgs e)
		{
			SetIsWatermarkVisible(sender as TextBox, false);
		}

		/// <summary>
		/// Leaving an empty box shows the watermark again.
		/// </summary>
		private static void OnControlLostFocus(object sender, RoutedEventArgs e)
		{
			var control = sender as TextBox;
			SetIsWatermarkVisible(control, string.IsNullOrEmpty(control.Text));
		}
	}
}
