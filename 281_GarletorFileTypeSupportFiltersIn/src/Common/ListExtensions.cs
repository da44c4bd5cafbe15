using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Inx.Common
{
	/// <summary>
	/// Lists used as stacks and queues: the first and last item, taking them off, and adding many.
	/// </summary>
	internal static class ListExtensions
	{
		/// <summary>
		/// The first item; throws on an empty list.
		/// </summary>
		public static T First<T>(this IList<T> list)
		{
			return list[0];
		}

		/// <summary>
		/// The last item; throws on an empty list.
		/// </summary>
		public static T Last<T>(this IList<T> list)
		{
			return list[list.Count - 1];
		}

		public static void RemoveFirst<T>(this IList<T> list)
		{
			list.RemoveAt(0);
		}

		public static void RemoveLast<T>(this IList<T> list)
		{
			list.RemoveAt(list.Count - 1);
		}

		public static void AddRange<T>(this IList<T> list, IEnumerable<T> items)
		{
			foreach (T item in items.ToList())
			{
				list.Add(item);
			}
		}

		/// <summary>
		/// The index of the first item from startIndex on that matches, or notFound.
		/// </summary>
		public static int FirstIndexOf<T>(this IList<T> list, System.Func<T, bool> predicate, int startIndex, int notFound)
		{
			for (int i = startIndex; i < list.Count; i++)
			{
				if (predicate(list[i]))
				{
					return i;
				}
			}

			return notFound;
		}

		/// <summary>
		/// The same items in the same order.
		/// </summary>
		public static bool IsEqual<T>(this IList<T> list, IList<T> other)
		{
			return other != null && list.SequenceEqual(other);
		}
	}
}
