using Garletor.ApiClientSdk.StudioBFF.RequestModels;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Converters
{
    /// <summary>
    /// The class maps both ways between FileRole and its localized display text, despite its name.
    /// </summary>
    [ValueConversion(typeof(FileRole), typeof(String))]
    public class UsageStringToEnumConverter : IValueConverter
    {
        /// <summary>
        /// Compares against the localized resource strings, so a value from another culture's text
        /// maps to Unknown.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is string))
                return FileRole.Unknown;

            if (value.Equals(StringResources.FileType_Reference))
            {
                return FileRole.Reference;
            }
            else if (value.Equals(StringResources.FileType_Translatable))
            {
                return FileRole.Translatable;
            }
            else
            {
                return FileRole.Unknown;
            }
        }

        /// <summary>
        /// Only Translatable and Reference have text. Unknown and non-FileRole values show as an empty
        /// string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is FileRole))
                return string.Empty;

            if (value is FileRole usageValue)
            {
                switch (usageValue)
                {
                    case FileRole.Translatable:
                        return StringResources.FileType_Translatable;
                    case FileRole.Reference:
                        return StringResources.FileType_Reference;
                }
            }
            return string.Empty;
        }
    }
}
