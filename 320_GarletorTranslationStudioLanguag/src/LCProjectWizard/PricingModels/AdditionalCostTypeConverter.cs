/*
 * Maps an additional-cost type to the text a WPF binding shows. Enum values become their names,
 * null stays null, and any other value falls back to its own ToString.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels
{
	public class AdditionalCostTypeConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is AdditionalCostType costType)
			{
				// AdHoc is matched on its own and returns a fixed literal, so its displayed text
				// does not follow the enum member's name.
				if (costType.Equals(AdditionalCostType.AdHoc))
				{
					return "AdHoc";
				}
				return costType.ToString();
			}

			if (value == null)
			{
				return null;
			}
			
			return value.ToString();
		}
		
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
