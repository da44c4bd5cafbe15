/*
 * Adds helpers for iterating, copying, concatenating, subtracting and casting sequences; ForEach,
 * For and CopyTo act at once, while the sequence-returning helpers defer reading items until
 * enumerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace Garletor
{
public static class EnumerableExtensions
{
	public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
	{
		foreach (T o in items)
			action(o);
	}

	public static void For<T>(this IList<T> items, Action<int, T> action)
	{
		for (int i = 0; i < items.Count; i++)
			action(i, items[i]);
	}

	public static void CopyTo<T>(this IEnumerable<T> items, IList<T> destination, int destIndex)
	{
		// The captured destIndex advances once per item, so items fill consecutive slots from
		// destIndex on; if the destination runs out, items written before the failure stay
		// written.
		items.ForEach(s => destination[destIndex++] = s);
	}

	public static void CopyTo<T>(this IEnumerable<T> items, T[] destination, int destIndex)
	{
		items.ForEach(s => destination[destIndex++] = s);
	}

	public static IEnumerable<T> AsEnumerable<T>(this T item)
	{
		yield return item;
	}

	public static IEnumerable<T> Flatten<T>(this IEnumerable<IEnumerable<T>> items)
	{
		// Chains one Concat per inner sequence onto an empty start, so no inner item is read until
		// the result is enumerated.
		return items.Aggregate(Enumerable.Empty<T>(), (acc, source) => acc.Concat(source));
	}

	public static IEnumerable<T> Concat<T>(this IEnumerable<T> items, params T[] newItems)
	{
		return Enumerable.Concat(items, newItems);
	}

	public static IEnumerable<T> Select<T>(this IEnumerable<T> items)
	{
		foreach (T item in items)
			yield return item;
	}

	public static IEnumerable<T> Subtract<T>(this IEnumerable<T> items, IEnumerable<T> stuffToRemove)
	{
		// Items equal to any in stuffToRemove are dropped with all their duplicates, while kept
		// items keep their order; matches is lazy, so each Contains call runs the intersection
		// again.
		IEnumerable<T> matches = Enumerable.Intersect(items, stuffToRemove);
		foreach (T item in items.ToList<T>())
		{
			if (!matches.Contains(item))
				yield return item;
		}
	}

	public static IEnumerable<T> Cast<T>(this IEnumerable items)
	{
		foreach (object o in items)
			yield return (T)o;
	}

	/// <summary>
	/// Unlike Cast, skips nulls and items that are not a T instead of throwing.
	/// </summary>
	public static IEnumerable<T> TryCast<T>(this IEnumerable items) where T : class
	{
		foreach (object o in items)
		{
			var result = o as T;
			if (result != null)
				yield return result;
		}
	}
}
}
