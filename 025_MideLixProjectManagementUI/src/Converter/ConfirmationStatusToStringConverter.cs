/*
 * Turns an `IConfirmationStatistics` value into display text. Null or other types give an empty
 * string, and an unavailable status gives the "not available" resource. Otherwise the resource is
 * named after the combined confirmation level. The converter is one-way, so `ConvertBack` returns
 * null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class ConfirmationStatusToStringConverter : IValueConverter
    {
	    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	    {
		    if (value == null)
		    {
			    return string.Empty;
		    }

		    var statistics = value as IConfirmationStatistics;
		    if (statistics != null)
		    {
			    if (statistics.Status == ValueStatus.NotAvailable)
			    {
				    return StringResources.ConfirmationLevelColumn_NA;
			    }

				// The key is built from the enum name: for example, level
				// `SignOffRejectedTranslation` gives key
				// "ConfirmationStatus_SignOffRejectedTranslation". A missing key makes `GetString`
				// return null.
				return StringResources.ResourceManager.GetString("ConfirmationStatus_" + statistics.CombinedConfirmationLevel);
		    }

		    return string.Empty;
	    }

	    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
    }
}
