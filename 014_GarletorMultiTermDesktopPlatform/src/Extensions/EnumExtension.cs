/*
 * Converts one enum to another by member name, ignoring case; a name that TEnum lacks makes
 * Enum.Parse throw.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public static class EnumExtension
    {
        public static TEnum ConvertTo<TEnum>(this Enum source)
        {
            return (TEnum)Enum.Parse(typeof(TEnum), source.ToString(), true);
        }
    }
}
