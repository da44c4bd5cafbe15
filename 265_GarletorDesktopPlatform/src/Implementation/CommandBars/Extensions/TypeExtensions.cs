/*
 * Reflection helpers that read attributes declared on a type: one attribute of a given type, or
 * null when there is none, or all such attributes cast to that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
    internal static class TypeExtensions
    {
        public static TAttribute GetAttributeOrDefault<TAttribute>(this Type type)
            where TAttribute : Attribute
        {
            // Attribute.GetCustomAttribute throws AmbiguousMatchException when more than one
            // matching attribute is found.
            return Attribute.GetCustomAttribute(type, typeof(TAttribute)) as TAttribute;
        }

        public static IEnumerable<TAttribute> GetAttributes<TAttribute>(this Type type)
             where TAttribute : Attribute
        {
            return Attribute.GetCustomAttributes(type, typeof(TAttribute)).Cast<TAttribute>();
        }
    }
}
