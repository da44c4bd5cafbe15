/*
 * Lets a bound bool move keyboard focus onto an element. When IsFocused changes to true, the
 * change callback calls Focus on the element. Setting OnlyFocusOnceInternally limits this to the
 * first time, using the internal WasInternallyFocused flag, which is set after each focus call and
 * never cleared here. Changing the value to false does nothing, and WPF raises the callback only
 * when the value actually changes, so a binding must go false and then true again to refocus.
 */
using System.Windows;

namespace Garletor.Desktop.Platform.WPFTools.AttachedProperties
{
	public static class FocusExtension
	{
		public static bool GetIsFocused(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsFocusedProperty);
		}

		public static void SetIsFocused(DependencyObject obj, bool value)
		{
			obj.SetValue(IsFocusedProperty, value);
		}

		public static readonly DependencyProperty IsFocusedProperty =
			DependencyProperty.RegisterAttached("IsFocused", typeof(bool), typeof(FocusExtension), new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

		public static bool GetOnlyFocusOnceInternally(DependencyObject obj)
		{
			return (bool)obj.GetValue(OnlyFocusOnceInternallyProperty);
		}

		public static void SetOnlyFocusOnceInternally(DependencyObject obj, bool value)
		{
			obj.SetValue(OnlyFocusOnceInternallyProperty, value);
		}

		public static readonly DependencyProperty OnlyFocusOnceInternallyProperty =
			DependencyProperty.RegisterAttached("OnlyFocusOnceInternally", typeof(bool), typeof(FocusExtension), new UIPropertyMetadata(false));

		internal static bool GetWasInternallyFocused(DependencyObject obj)
		{
			return (bool)obj.GetValue(WasInternallyFocusedProperty);
		}

		internal static void SetWasInternallyFocused(DependencyObject obj, bool value)
		{
			obj.SetValue(WasInternallyFocusedProperty, value);
		}

		internal static readonly DependencyProperty WasInternallyFocusedProperty =
			DependencyProperty.RegisterAttached("WasInternallyFocused", typeof(bool), typeof(FocusExtension), new UIPropertyMetadata(false));

		private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// The cast throws InvalidCastException if the property is attached to an object that
			// is not a UIElement.
			UIElement uie = (UIElement)d;

			if ((bool) e.NewValue)
			{
				// Example with OnlyFocusOnceInternally true: the first change to true focuses and
				// sets the flag. A later false-then-true change skips Focus entirely.
				if (!GetOnlyFocusOnceInternally(uie) || !GetWasInternallyFocused(uie))
				{
					uie.Focus();
					// The flag is set whether or not Focus succeeded.
					SetWasInternallyFocused(uie, true);
				}
			}
		}
	}
}
