/*
 * Wraps System.Enum parsing and definition checks for the struct type T, matching names
 * case-insensitively; TryParse reports failure by catching any exception Parse throws.
 */
using System;
namespace Garletor.Core.Utilities
{
public static class Enum<T> where T: struct
{
	private static readonly Type TYPE = typeof(T);

	public static T Parse(string value)
	{
		return (T)System.Enum.Parse(TYPE, value, true);
	}

	public static bool TryParse(string value, out T val)
	{
		try
		{
			val = Parse(value);
			return true;
		}
		catch
		{
			val = default(T);
			return false;
		}
	}

	public static bool IsDefined(object value)
	{
		return System.Enum.IsDefined(TYPE, value);
	}
}
}
