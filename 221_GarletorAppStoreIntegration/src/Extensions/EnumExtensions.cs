using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Garletor.AppStoreIntegration.Extensions
{
    ///<inheritdoc/>
    public static class EnumExtensions
    {
        /// <summary>
        /// Get the "Display" attribute of an <see cref="Enum"/> object, or returns the default value.
        /// </summary>
        /// <param name="value">The "Enum" object</param>
        /// <returns>The Enum display value</returns>
        public static string GetDisplay(this Enum value)
        {
            // Combined flags and undefined values have no matching field. Like fields without a
            // DisplayAttribute or its Name, they fall back to ToString().
            var fieldInfo = value.GetType().GetField(value.ToString());
            var descriptionAttributes = fieldInfo?.GetCustomAttribute<DisplayAttribute>();
            return descriptionAttributes?.Name ?? value.ToString();
        }

        /// <summary>
        /// Gets an Enum value by its index.
        /// </summary>
        /// <typeparam name="T">The type of the Enum.</typeparam>
        /// <param name="index">The index of the enum value.</param>
        /// <returns>The value found at specified index</returns>
        public static T GetEnumValueByIndex<T>(this int index) where T : Enum
        {
            // Values come sorted by underlying value, not in declaration order: for enum { B = 2,
            // A = 1 }, index 0 is A.
            var values = Enum.GetValues(typeof(T));
            if (index < 0 || index >= values.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "Index is out of range for the enum values.");
            }

            return (T)values.GetValue(index);
        }
    }
}
