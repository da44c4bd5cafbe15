/*
 * Adds a List helper that treats a null sequence as empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.MultiTerm.Core.Entities {
    internal static class ListExtensions {
        /// <summary>
        /// The entity constructors use this so that optional collection arguments may be null.
        /// </summary>
        public static void AddPossibleNullRange<T>(this List<T> list, IEnumerable<T> toAdd) {
            list.AddRange(toAdd ?? Enumerable.Empty<T>());
        }
    }
}
