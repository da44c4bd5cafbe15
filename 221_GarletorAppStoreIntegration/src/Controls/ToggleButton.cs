/*
 * Internal button subclass that adds a CornerRadius dependency property, zero on all corners by
 * default, for its template to bind to.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.Controls
{
	internal class ToggleButton : Button
	{
		public static readonly DependencyProperty CornerRadiusProperty =
			DependencyProperty.Register("CornerRadius",typeof(CornerRadius),typeof(ToggleButton),new
				PropertyMetadata(new CornerRadius(0)));

		public CornerRadius CornerRadius
		{
			get => (CornerRadius)GetValue(CornerRadiusProperty);
			set => SetValue(CornerRadiusProperty, value);
		}
	}
}
