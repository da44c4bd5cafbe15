// Stand-in for Xceed.Wpf.Toolkit.BusyIndicator (WPF toolkit): shows its content, and over it a busy message
// while IsBusy is set.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Xceed.Wpf.Toolkit
{
	/// <summary>
	/// Sets its own template in code: while IsBusy is true, the content is disabled and BusyContent
	/// is shown centred at once. The Xceed control instead draws an overlay with a progress bar
	/// after its DisplayAfter delay.
	/// </summary>
	public class BusyIndicator : ContentControl
	{
		public static readonly DependencyProperty IsBusyProperty =
			DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false));

		public static readonly DependencyProperty BusyContentProperty =
			DependencyProperty.Register(nameof(BusyContent), typeof(object), typeof(BusyIndicator), new PropertyMetadata("Please wait..."));

		public BusyIndicator()
		{
			var grid = new FrameworkElementFactory(typeof(Grid));
			var content = new FrameworkElementFactory(typeof(ContentPresenter));
			content.SetBinding(IsEnabledProperty, new Binding(nameof(IsBusy))
			{
				RelativeSource = RelativeSource.TemplatedParent,
				Converter = new InvertConverter()
			});
			grid.AppendChild(content);
			var busy = new FrameworkElementFactory(typeof(ContentPresenter));
			busy.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
			busy.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
			busy.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(BusyContent)) { RelativeSource = RelativeSource.TemplatedParent });
			busy.SetBinding(VisibilityProperty, new Binding(nameof(IsBusy))
			{
				RelativeSource = RelativeSource.TemplatedParent,
				Converter = new BooleanToVisibilityConverter()
			});
			grid.AppendChild(busy);
			Template = new ControlTemplate(typeof(BusyIndicator)) { VisualTree = grid };
		}

		public bool IsBusy
		{
			get => (bool)GetValue(IsBusyProperty);
			set => SetValue(IsBusyProperty, value);
		}

		public object BusyContent
		{
			get => GetValue(BusyContentProperty);
			set => SetValue(BusyContentProperty, value);
		}

		private sealed class InvertConverter : IValueConverter
		{
			public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => !(bool)value;

			public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => !(bool)value;
		}
	}
}
