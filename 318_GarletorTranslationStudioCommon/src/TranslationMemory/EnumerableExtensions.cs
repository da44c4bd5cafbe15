using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// Sequence helpers of the translation memory screens.
	/// </summary>
	internal static class EnumerableExtensions
	{
		/// <summary>The items, followed by <paramref name="item"/> when <paramref name="condition"/> gives true as the end is reached.</summary>
		public static IEnumerable<T> Append<T>(this IEnumerable<T> items, Func<bool> condition, T item)
		{
			foreach (var existing in items)
			{
				yield return existing;
			}

			if (condition())
			{
				yield return item;
			}
		}
	}
}
