using System;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Argument checks.
	/// </summary>
	internal static class Validation
	{
		/// <summary>
		/// Throws ArgumentNullException when <paramref name="value"/> is null.
		/// </summary>
		public static void NotNull(object value, string parameterName)
		{
			if (value == null)
			{
				throw new ArgumentNullException(parameterName);
			}
		}

		/// <summary>
		/// Throws ArgumentNullException when <paramref name="value"/> is null, ArgumentException
		/// when it is empty.
		/// </summary>
		public static void NotNullOrEmpty(string value, string parameterName)
		{
			NotNull(value, parameterName);
			if (value.Length == 0)
			{
				throw new ArgumentException("The value must not be empty.", parameterName);
			}
		}

		/// <summary>
		/// Throws ArgumentNullException when an element is null, ArgumentException when one is empty.
		/// </summary>
		public static void AllNotNullOrEmpty(string[] values, string parameterName)
		{
			foreach (var value in values)
			{
				NotNullOrEmpty(value, parameterName);
			}
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException when <paramref name="value"/> is below
		/// <paramref name="minimum"/> or above <paramref name="maximum"/>.
		/// </summary>
		public static void WithinRange(int value, int minimum, int maximum, string parameterName)
		{
			if (value < minimum || value > maximum)
			{
				throw new ArgumentOutOfRangeException(parameterName, value, null);
			}
		}
	}
}
