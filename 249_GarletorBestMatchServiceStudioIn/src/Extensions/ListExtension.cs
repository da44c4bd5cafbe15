/*
 * Adds an emptiness test for IList that also accepts null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Extensions {
    public static class ListExtension {
        /// <summary>
        /// The null check runs first, so Any is never called on null.
        /// </summary>
        public static bool IsNullOrEmpty<T>( this IList<T> list ) => list == null || !list.Any( );
    }
}
