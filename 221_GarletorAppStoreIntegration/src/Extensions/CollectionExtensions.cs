using System.Collections.Generic;

namespace Garletor.AppStoreIntegration.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Exchanges the items at <paramref name="i"/> and <paramref name="j"/> (the store list's move up and down).
        /// </summary>
        public static void Swap<T>(this IList<T> list, int i, int j)
        {
            if (i == j)
            {
                return;
            }

            var item = list[i];
            list[i] = list[j];
            list[j] = item;
        }
    }
}
