/*
 * Turns a pricing unit plus a custom unit name into a localized label for a multi-binding.
 * values[0] must be a UnitType and values[1] supplies the name used only for Custom.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels
{
	public class UnitTypeConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// With fewer than two bound values, or a first value that is not a known UnitType, no
			// label is produced.
			if (values.Length < 2)
			{
				return null;
			}

			var unitTypeObj = values[0];
			var customUnitType = values[1];
			if (unitTypeObj is UnitType unitType)
			{
				switch (unitType)
				{
					case UnitType.Words:
						return StringResources.PricingUnitType_Words;
					case UnitType.Characters:
						return StringResources.PricingUnitType_Characters;
					case UnitType.Custom:
						// A non-string second value becomes null, which string.Format renders as
						// empty in the custom format.
						string customUnitTypeValue = customUnitType as string;
						return string.Format(StringResources.UnitTypeCustomFormat, customUnitTypeValue);
					default:
						break;
				}
			}

			return null;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
