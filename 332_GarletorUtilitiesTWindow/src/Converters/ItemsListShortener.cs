/*
 * Trims a FieldValues collection for display to its first entries. The limit is read from the
 * shared DataProvider's ShowFieldsCount setting. The source is left as is and a new collection
 * holding the copied values is returned.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Garletor.Utilities.TWindow.DataLayer;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Utilities.TWindow.Controls;

namespace Garletor.Utilities.TWindow.Converters
{
    [ValueConversion(typeof(FieldValues), typeof(FieldValues))]
    public class ItemsListShortener : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            FieldValues sourceCollection = value as FieldValues;

            if (sourceCollection != null)
            {
                // An empty source gives null rather than an empty collection.
                if (sourceCollection.Count == 0)
                {
                    return null;
                }

                FieldValues fieldValuesCollection = new FieldValues();
                int nrOfItemsToBeShown = DataProvider.Instance.ShowFieldsCount;

                // Caps the limit at the collection size. With 5 values and ShowFieldsCount 3, the
                // first 3 are copied; with ShowFieldsCount 10, all 5 are. A limit of 0 or less
                // skips the loop and returns an empty collection.
                if (nrOfItemsToBeShown > sourceCollection.Count)
                {
                    nrOfItemsToBeShown = sourceCollection.Count;
                }

                for (int i = 0; i < nrOfItemsToBeShown; i++)
                {
                    fieldValuesCollection.Add(sourceCollection.Values[i]);
                }

                return fieldValuesCollection;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
