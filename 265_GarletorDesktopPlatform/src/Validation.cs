using System;
using System.IO;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Argument checks, and checks of paths the user types.
	/// </summary>
	public static class Validation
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

		/// <summary>
		/// The maximum allowed path length for SQLite databases.
		/// </summary>
		public const int MaximumSQLitePathLength = 250;

		private const string InvalidFilenameCharacters = @"\ / : * ? "" < > |";

		/// <summary>
		/// Determines if a path is valid: it has none of the platform's invalid path characters and
		/// the file system accepts it. Throws when it is null or empty.
		/// </summary>
		public static bool IsValidPath(string path, out string errorMessage)
		{
			NotNullOrEmpty(path, "path");

			if (path.IndexOfAny(Path.GetInvalidPathChars()) != -1)
			{
				errorMessage = String.Format(StringResources.Validation_InvalidPath_InvalidCharacters, InvalidFilenameCharacters);
				return false;
			}

			try
			{
				FileInfo file = new FileInfo(path);
				file.Refresh();
			}
			catch (Exception exception)
			{
				errorMessage = exception.Message;
				return false;
			}

			errorMessage = null;
			return true;
		}

		/// <summary>
		/// Determines if a file name is valid: it has none of the platform's invalid file name characters and the file
		/// system accepts it. Throws when it is null or empty.
		/// </summary>
		public static bool IsValidFileName(string name, out string errorMessage)
		{
			NotNullOrEmpty(name, "name");

			if (name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
			{
				errorMessage = String.Format(StringResources.Validation_InvalidPath_InvalidCharacters, InvalidFilenameCharacters);
				return false;
			}

			return IsValidPath(name, out errorMessage);
		}

		/// <summary>
		/// Determines if a path is valid for a SQLite database: a valid path of at most
		/// <see cref="MaximumSQLitePathLength"/> characters.
		/// </summary>
		public static bool IsValidSQLitePath(string path, out string errorMessage)
		{
			if (!IsValidPath(path, out errorMessage))
			{
				return false;
			}

			if (path.Length > MaximumSQLitePathLength)
			{
				errorMessage = String.Format(StringResources.Validation_InvalidSQLitePath_TooLong, MaximumSQLitePathLength, path);
				return false;
			}

			return true;
		}
	}
}
