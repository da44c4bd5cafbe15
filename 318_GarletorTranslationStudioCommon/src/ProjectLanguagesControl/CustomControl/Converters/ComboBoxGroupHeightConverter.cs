/*
 * Computes a combo box group's pixel height as 22 per visible row, capped at a maximum row count,
 * plus 2. values[0] must be a FrameworkElement whose DataContext is a CollectionViewGroup, and
 * values[1] a boxed int.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Converters
{
	public class ComboBoxGroupHeightConverter : IMultiValueConverter
	{
		public object Convert(object[] values,
							  Type targetType,
							  object parameter,
							  CultureInfo culture)
		{

			var groupCount = ((CollectionViewGroup)((FrameworkElement)values[0]).DataContext).ItemCount;
			var maxGroupItems = (int)values[1];

			double result;
			// The smaller of item count and maximum sets the rows. With 3 items and a maximum of 5
			// the height is 3*22+2=68; with 8 items and a maximum of 5 it is 5*22+2=112.
			if (maxGroupItems >= groupCount)
			{
				result = groupCount * 22;
			}
			else
			{
				result = maxGroupItems * 22;
			}
			//2 is to compensate for the top and bottom borders
			return result + 2;
		}

		public object[] ConvertBack(object value,
									Type[] targetTypes,
									object parameter,
									CultureInfo culture)
		{
			// The binding is one-way only.
			throw new NotSupportedException();
		}
	}
}
