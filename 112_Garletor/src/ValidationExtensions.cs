/*
 * Argument guards that throw on null references, failed casts, null or empty strings and missing
 * files, so callers can check a parameter in one call.
 */
using System;
using System.IO;
namespace Garletor
{
public static class ValidationExtensions
{
	public static void CheckNotNull<T>(this T item, string name) where T : class
	{
		if (item == null)
			throw new ArgumentNullException(name);
	}

	public static T CheckTypeNotNull<T>(this object item, string name) where T : class
	{
		// The as-cast makes a null item fail the same way as a wrong type, with ArgumentException
		// rather than ArgumentNullException.
		T result = item as T;
		if (result == null)
			throw new ArgumentException(string.Format("Cast to type '{0}' failed.", typeof(T)), name);

		return result;
	}
	
	public static void CheckNotNullOrEmpty(this string value, string message, string name)
	{
		if (value.IsNullOrEmpty())
			throw new ArgumentException(message, name);
	}

	public static void ValidateExists(this FileInfo fi, string name)
	{
		fi.CheckNotNull(name);
		if (!fi.Exists)
			throw new InvalidOperationException("File does not exist: " + fi.FullName);
	}
}
}
