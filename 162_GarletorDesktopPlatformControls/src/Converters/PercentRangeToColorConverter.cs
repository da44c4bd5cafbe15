using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Garletor.Desktop.Platform.Controls.Converters
{
	/// <summary>
	/// A percentage (a file's progress) as the brush of its band, the bands of the files list's progress bars: orange
	/// up to 30, yellow to 70, green to 99 and blue at 100; gray outside them or for anything not a number.
	/// </summary>
	public class PercentRangeToColorConverter : IValueConverter
	{
		private static readonly SolidColorBrush Orange = Frozen(Color.FromRgb(245, 128, 37));
		private static readonly SolidColorBrush Yellow = Frozen(Color.FromRgb(255, 178, 57));
		private static readonly SolidColorBrush Green = Frozen(Color.FromRgb(37, 189, 90));
		private static readonly SolidColorBrush Blue = Frozen(Color.FromRgb(0, 150, 214));
		private static readonly SolidColorBrush Gray = Frozen(Color.FromRgb(246, 246, 246));

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is IConvertible))
			{
				return Gray;
			}
			double percent;
			try
			{
				percent = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				return Gray;
			}
			return percent < 0 ? Gray : percent <= 30 ? Orange : percent <= 70 ? Yellow : percent < 100 ? Green : percent == 100 ? Blue : Gray;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Binding.DoNothing;
		}

		private static SolidColorBrush Frozen(Color color)
		{
			var brush = new SolidColorBrush(color);
			brush.Freeze();
			return brush;
		}
	}
}
