/*
 * WPF converter from bool to Visibility: the element shows when the value differs from Reverse,
 * and otherwise becomes Collapsed or Hidden depending on Collapse.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Garletor.Common.Licensing.NetworkLicenseServer.ViewModel.Common
{
    internal class BoolToVisibleOrHidden : IValueConverter
    {
        public bool Collapse { get; set; }
        public bool Reverse { get; set; }

        public BoolToVisibleOrHidden()
        {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // With Reverse true, false gives Visible; a null or non-bool value makes the cast
            // throw.
            if ((bool)value != Reverse)
            {
                return Visibility.Visible;
            }
            if (Collapse) return Visibility.Collapsed;
            return Visibility.Hidden;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Hidden and Collapsed both convert back to Reverse.
            if ((Visibility)value == Visibility.Visible)
            {
                return !Reverse;
            }
            return Reverse;
        }
    }
}
