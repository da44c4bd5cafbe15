using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Views
{
	/// <summary>
	/// Shows the ids of the users assigned as one line, separated by commas, and reads them back from it.
	/// </summary>
	public class UserIdsConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is IEnumerable<string> ids ? string.Join(", ", ids) : string.Empty;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return new ObservableCollection<string>(((value as string) ?? string.Empty)
				.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(id => id.Trim())
				.Where(id => id.Length > 0));
		}
	}
}
