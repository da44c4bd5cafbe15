using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Converters
{
    /// <summary>
    /// Converter that converts a boolean value into a different type
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "T")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool")]
    public class BooleanConverter<T> : IValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanConverter&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="trueValue">The true value.</param>
        /// <param name="falseValue">The false value.</param>
        public BooleanConverter(T trueValue, T falseValue)
        {
            True = trueValue;
            False = falseValue;
        }

        /// <summary>
        /// Gets or sets the true value
        /// </summary>
        public T True { get; set; }

        /// <summary>
        /// Gets or sets the false value
        /// </summary>
        public T False { get; set; }

        /// <summary>
        /// Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.
        /// </summary>
        /// <param name="value">The value</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-null parameter must convert to a bool, or Convert.ToBoolean throws. Its value
            // is the bool that maps to True: passing false inverts the mapping.
            var reverse = parameter == null ? (bool?)null : System.Convert.ToBoolean(parameter);
            if (reverse.HasValue)
            {
                // A non-bool value, null included, gives False only when no parameter is passed.
                // With a parameter, a non-bool value still never equals it, so it too gives False.
                return (value is bool && value.Equals(reverse)) ? True : False;
            }
            else
            {
                return (value is bool && (bool) value) ? True : False;
            }
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <param name="value">The value</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a value equal to True gives true; any other value, null included, gives false.
            // The parameter is ignored, so an inverted Convert does not round-trip.
            return value is T && EqualityComparer<T>.Default.Equals((T) value, True);
        }
    }
}
