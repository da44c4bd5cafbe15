using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common
{
    /// <summary>
    /// Argument checks and list helpers of the bilingual workbench filter.
    /// </summary>
    internal static class Helper
    {
        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> when the argument is null.
        /// </summary>
        public static void CheckArgumentNotNull(object argument, string argumentName)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        /// <summary>
        /// Removes the items from <paramref name="startIndex"/> up to and including <paramref name="endIndex"/>.
        /// </summary>
        public static void RemoveRange<T>(IList<T> list, int startIndex, int endIndex)
        {
            for (var index = endIndex; index >= startIndex; index--)
            {
                list.RemoveAt(index);
            }
        }
    }
}
