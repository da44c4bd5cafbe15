/*
 * Parses a string into enum T, returning null instead of throwing when Enum.TryParse fails; the
 * parse is case-sensitive.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Extensions
{
	internal static class StringExtensions
	{
		public static T? ToEnum<T>(this string value) where T : struct
		{
			return Enum.TryParse(value, out T result) ? result : default(T?);
		}
	}
}
