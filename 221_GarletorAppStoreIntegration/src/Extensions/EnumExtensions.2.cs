/*
 * Enum helpers: one reads a member's DisplayAttribute Name, and the other maps a zero-based index
 * to the member at that position in Enum.GetValues order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Garletor.AppStoreIntegration.Extensions
{
    public static class EnumExtensions
    {
        public static string GetDisplay(this Enum value)
        {
            // Falls back to ToString when no field matches the name or when the attribute or its
            // Name is absent.
            return value.GetType().GetField(value.ToString())?.GetCustomAttribute<DisplayAttribute>()?.Name ?? value.ToString();
        }

        public static T GetEnumValueByIndex<T>(this int index) where T : Enum
        {
            Array values = Enum.GetValues(typeof(T));

            if (index < 0 || index >= values.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "Index is out of range for the enum values.");
            }

            return (T)values.GetValue(index);
        }
    }
}
