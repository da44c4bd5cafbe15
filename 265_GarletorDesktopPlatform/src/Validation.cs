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
	}
}
