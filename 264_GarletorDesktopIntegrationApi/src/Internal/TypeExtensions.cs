using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Garletor.Desktop.IntegrationApi.Internal
{
    /// <summary>
    /// Type extension methods.
    /// </summary>
    internal static class TypeExtensions
    {
        /// <summary>
        /// Gets the attribute specified by the generic type for the current type.
        /// </summary>
        /// <typeparam name="TAttribute">The type of attribute to retrieve.</typeparam>
        /// <param name="type">The type to retrieve the specified attribute for.</param>
        /// <returns>An instance of the specified attribute implementation or null if the attribute is not applied.</returns>
        public static TAttribute GetAttributeOrDefault<TAttribute>(this Type type)
            where TAttribute : Attribute
        {
            // Inherited attributes are included. If the attribute is applied more than once, this
            // throws AmbiguousMatchException instead of returning one.
            return Attribute.GetCustomAttribute(type, typeof(TAttribute)) as TAttribute;
        }
        /// <summary>
        /// TAttribute has no Attribute constraint, so a non-attribute type compiles but fails at
        /// run time. The result is an array, which is empty when nothing is applied.
        /// </summary>
        public static IEnumerable<TAttribute> GetAttributes<TAttribute>(this Type type)
        {
            return Attribute.GetCustomAttributes(type, typeof(TAttribute)).Cast<TAttribute>().ToArray();
        }
    }
}
