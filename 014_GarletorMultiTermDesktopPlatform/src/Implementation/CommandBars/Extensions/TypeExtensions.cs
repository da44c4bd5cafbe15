/*
 * Reflection helpers that read attributes declared on a type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
    internal static class TypeExtensions
    {
        public static TAttribute GetAttributeOrDefault<TAttribute>(this Type type) where TAttribute : Attribute
        {
            // Returns null when the attribute is absent.
            return Attribute.GetCustomAttribute(type, typeof(TAttribute)) as TAttribute;
        }

        /// <summary>
        /// ToArray runs the query at once, so the cast to TAttribute happens inside this call.
        /// </summary>
        public static IEnumerable<TAttribute> GetAttributes<TAttribute>(this Type type)
        {
            // direct query execution
            return Attribute.GetCustomAttributes(type, typeof(TAttribute)).Cast<TAttribute>().ToArray();
        }
    }
}
