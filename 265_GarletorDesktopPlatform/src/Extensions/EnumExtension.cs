/*
 * Maps an enum value to another enum by name, case-insensitively; unmatched names throw.
 */
using System;

namespace Garletor.Desktop.Platform.Extensions
{
    public static class EnumExtension
    {
        public static TEnum ConvertTo<TEnum>(this Enum source)
        {
            return (TEnum)Enum.Parse(typeof(TEnum), source.ToString(), true);
        }
    }
}
