/*
 * Stops an element from handling the mouse wheel itself. It marks the preview event handled, then
 * raises a fresh, unhandled MouseWheel event from the element so that elements up the tree still
 * receive the scroll.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace Garletor.Desktop.Platform.WPF.Behaviors
{
	public sealed class IgnoreMouseWheelBehavior: Behavior<UIElement>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.PreviewMouseWheel += AssociatedObject_PreviewMouseWheel;
		}

		protected override void OnDetaching()
		{
			AssociatedObject.PreviewMouseWheel -= AssociatedObject_PreviewMouseWheel;
			base.OnDetaching();
		}

		private void AssociatedObject_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			e.Handled = true;

			var bubblingArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta) { RoutedEvent = UIElement.MouseWheelEvent };

			AssociatedObject.RaiseEvent(bubblingArgs);
		}
	}
}
