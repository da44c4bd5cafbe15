/*
 * String extension that parses an enum member name with Enum.Parse and throws on unknown names.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Common
{
    internal static class EnumUtils
    {
        public static T ParseEnum<T>(this string value) where T: struct
        {
            return (T)Enum.Parse(typeof(T), value);
        }
    }
}
