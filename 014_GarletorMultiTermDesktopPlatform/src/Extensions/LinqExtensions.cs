/*
 * Runs an action on every item of a sequence, in order, enumerating it once and at the moment of
 * the call.
 */
using System;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public static class LinqExtensions
    {
        public static void Each<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }
}
