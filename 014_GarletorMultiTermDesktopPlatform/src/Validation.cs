using System;
using System.Globalization;
using System.IO;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Utility class that can be used to validate argument values and to implement guard clauses.
	/// </summary>
	public static class Validation
	{
		/// <summary>
		/// Validates the specified argument for not being null.
		/// </summary>
		public static void NotNull( object argument, string name )
		{
			if ( argument == null )
			{
				throw new ArgumentNullException( name, String.Format( CultureInfo.CurrentCulture, "Argument '{0}' cannot be null.", name ) );
			}
		}

		/// <summary>
		/// Validates the specified argument for not being null.
		/// </summary>
		public static void NotNull( object argument, string name, string message )
		{
			if ( argument == null )
			{
				throw new ArgumentNullException( name, message );
			}
		}

		/// <summary>
		/// Validates the specified argument for not being null or empty.
		/// </summary>
		public static void NotNullOrEmpty( string argument, string name, string message )
		{
			// An empty string also raises ArgumentNullException. It derives from
			// ArgumentException, so handlers for either type catch it.
			if ( String.IsNullOrEmpty( argument ) )
			{
				throw new ArgumentNullException( name, message );
			}
		}

		/// <summary>
		/// Validates the specified argument for not being null or empty.
		/// </summary>
		public static void NotNullOrEmpty( string argument, string name )
		{
			if ( String.IsNullOrEmpty( argument ) )
			{
				throw new ArgumentNullException( name, String.Format( CultureInfo.CurrentCulture, "Argument '{0}' cannot be null or empty.", name ) );
			}
		}

		/// <summary>
		/// Validates a list of argument for not being null or empty.
		/// </summary>
		public static void AllNotNullOrEmpty( string[] arguments, string name )
		{
			// Every element is checked, but a failure names the whole parameter, not the element's
			// position. An empty array passes.
			foreach ( string argument in arguments )
			{
				NotNullOrEmpty( argument, name );
			}
		}

		/// <summary>
		/// Validates the specified argument for being within the specified range.
		/// </summary>
		public static void WithinRange( int argument, int lowerBound, int upperBound, string name )
		{
			// Both bounds are inclusive. With 1 and 10, the values 1 and 10 pass and 0 and 11
			// throw.
			if ( argument < lowerBound || argument > upperBound )
			{
				throw new ArgumentOutOfRangeException( name, String.Format( CultureInfo.CurrentCulture, "Argument '{0}' is out of range. It should be between {1} and {2}.", argument, lowerBound, upperBound ) );
			}
		}

		/// <summary>
		/// Determines if a directory name is valid.
		/// </summary>
		/// <param name="name">The name of the directory.</param>
		/// <param name="errorMessage">Error message in case of failure.</param>
		/// <returns>True is successful, false otherwise.</returns>
		public static bool IsValidDirectoryName( string name, out string errorMessage )
		{
			// Null or empty throws instead of returning false. Only the checks below report
			// through errorMessage.
			NotNullOrEmpty( name, "name" );

			// Characters less than 34 are not allowed. See http://msdn.microsoft.com/en-us/library/system.io.path.getinvalidfilenamechars.aspx
			Char[] invalidChars = Path.GetInvalidFileNameChars();
			// Holds at most 10 characters. Slots left unfilled stay '\0', so a NUL in the name is
			// also rejected.
			Char[] result = new Char[ MaximumInvalidCharactersCount ];
			int validCharIndex = 0;
			for ( int i = 0; i < invalidChars.Length; i++ )
			{
				// Keeps only the characters at or above '"' from the platform's invalid file-name
				// set.
				if ( invalidChars[ i ] >= CharacterOffset )
				{
					// The break makes this a single conditional copy: each qualifying character is
					// stored once while there is room.
					while ( validCharIndex < MaximumInvalidCharactersCount )
					{
						result[ validCharIndex ] = invalidChars[ i ];
						validCharIndex++;
						break;
					}
				}
			}

			if ( name.IndexOfAny( result ) != -1 )
			{
				errorMessage = FormatChars( StringResources.Validation_InvalidDirectoryName_InvalidCharacters, result );
				return false;
			}

			try
			{
				// Any exception from building or refreshing the info becomes a false result
				// carrying its message.
				DirectoryInfo dir = new DirectoryInfo( name );
				dir.Refresh();
			}
			catch ( PathTooLongException exception )
			{
				errorMessage = exception.Message;
				return false;
			}
			catch ( Exception exception )
			{
				errorMessage = exception.Message;
				return false;
			}

			errorMessage = null;
			return true;
		}

		/// <summary>
		/// Determines if a path is valid.
		/// </summary>
		/// <param name="path">The path</param>
		/// <param name="errorMessage">Error message in case of failure.</param>
		/// <returns>True is successful, false otherwise.</returns>
		public static bool IsValidPath( string path, out string errorMessage )
		{
			NotNullOrEmpty( path, "path" );

			if ( path.IndexOfAny( Path.GetInvalidPathChars() ) != -1 )
			{
				errorMessage = String.Format( StringResources.Validation_InvalidPath_InvalidCharacters, InvalidFilenameCharacters );
				return false;
			}

			try
			{
				FileInfo file = new FileInfo( path );
				file.Refresh();
			}
			catch ( PathTooLongException exception )
			{
				errorMessage = exception.Message;
				return false;
			}
			catch ( Exception exception )
			{
				errorMessage = exception.Message;
				return false;
			}

			errorMessage = null;
			return true;
		}

		/// <summary>
		/// Determines if a character is a valid path character.
		/// </summary>
		/// <param name="character">The path character.</param>
		/// <param name="errorMessage">Error message in case of failure.</param>
		/// <returns>True is successful, false otherwise.</returns>
		public static bool IsValidPathChar( char character, out string errorMessage )
		{
			char[] invalidChars = new char[]
			    {
			        Convert.ToChar( 42 ), // *
                    Convert.ToChar( 63 ) // ?
                };

			// Rejects '*' and '?' in addition to the platform's invalid path characters.
			if ( character.ToString().IndexOfAny( Path.GetInvalidPathChars() ) != -1 || character.ToString().IndexOfAny( invalidChars ) != -1 )
			{
				errorMessage = String.Format( StringResources.Validation_InvalidPath_InvalidCharacters, InvalidPathCharacters );
				return false;
			}

			errorMessage = null;
			return true;
		}

		/// <summary>
		/// The maximum allowed path length for SQLite databases.
		/// </summary>
		public const int MaximumSQLitePathLength = 250;

		/// <summary>
		/// Determines if a SQLite path is valid.
		/// </summary>
		/// <param name="path">The SQLite path.</param>
		/// <param name="errorMessage">Error message in case of failure.</param>
		/// <returns>True is successful, false otherwise.</returns>
		public static bool IsValidSQLitePath( string path, out string errorMessage )
		{
			// The general path checks run first, so null or empty throws here too. On failure,
			// errorMessage comes from IsValidPath.
			if ( !IsValidPath( path, out errorMessage ) )
			{
				return false;
			}

			// The limit is inclusive: 250 characters pass, 251 fail.
			if ( path.Length > MaximumSQLitePathLength )
			{
				errorMessage = String.Format( StringResources.Validation_InvalidSQLitePath_TooLong, MaximumSQLitePathLength, path );
				return false;
			}

			return true;
		}

		/// <summary>
		/// Determines if a file name is valid.
		/// </summary>
		/// <param name="name">The name of the file.</param>
		/// <param name="errorMessage">Error message in case of failure.</param>
		/// <returns>True is successful, false otherwise.</returns>
		public static bool IsValidFileName( string name, out string errorMessage )
		{
			NotNullOrEmpty( name, "name" );

			// Uses the full invalid file-name set, including the characters below '"' that
			// IsValidDirectoryName leaves out.
			if ( name.IndexOfAny( Path.GetInvalidFileNameChars() ) != -1 )
			{
				errorMessage = String.Format( StringResources.Validation_InvalidFileName_InvalidCharacters, InvalidFilenameCharacters );
				return false;
			}

			try
			{
				FileInfo file = new FileInfo( name );
				file.Refresh();
			}
			catch ( PathTooLongException exception )
			{
				errorMessage = exception.Message;
				return false;
			}
			catch ( Exception exception )
			{
				errorMessage = exception.Message;
				return false;
			}

			errorMessage = null;
			return true;
		}

		/// <summary>
		/// Determines if a file name character is valid.
		/// </summary>
		/// <param name="character">The file name character.</param>
		/// <param name="errorMessage">Error message in case of failure.</param>
		/// <returns>True is successful, false otherwise.</returns>
		public static bool IsValidFileNameChar( char character, out string errorMessage )
		{
			if ( character.ToString().IndexOfAny( Path.GetInvalidFileNameChars() ) != -1 )
			{
				errorMessage = String.Format( StringResources.Validation_InvalidFileName_InvalidCharacters, InvalidFilenameCharacters );
				return false;
			}
			errorMessage = null;
			return true;
		}

		private static string FormatChars( string formatString, char[] chars )
		{
			return string.Format( formatString, new string( chars ) );
		}
		private const string InvalidFilenameCharacters = @"\ / : * ? "" < > |";
		private const string InvalidPathCharacters = @"* ? "" < > |";
		private const int MaximumInvalidCharactersCount = 10;
		private const char CharacterOffset = '"';
	}
}
