/*
 * Runs an action on each item of a sequence in order, returning nothing.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Extensions
{
    public static class LinqExtensions
    {
        public static void Each<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
