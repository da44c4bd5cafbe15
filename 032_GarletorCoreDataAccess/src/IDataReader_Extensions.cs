using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Garletor.Core.DataAccess
{
    /// <summary>
    /// Helpful extension class for IDataReader
    /// </summary>
	public static class IDataReader_Extensions
	{
        /// <summary>
        /// Handles nullable int columns
        /// </summary>
        /// <returns>Nullable int from IDataReader column</returns>
        public static int? GetInt(this IDataReader reader, string columnName)
        {
            // GetOrdinal fails on an unknown column name, so a misspelt name throws instead of
            // returning null.
            var index = reader.GetOrdinal(columnName);

            // A database null becomes a C# null instead of an exception from the typed getter.
            if (reader.IsDBNull(index))
                return null;

            var val = reader.GetValue(index);
            // Convert.ToInt32 accepts other numeric column types, such as a smallint or a decimal,
            // but throws OverflowException when the value is outside the int range.
            return Convert.ToInt32(val);
        }

        /// <summary>
        /// Handles nullable long columns
        /// </summary>
        /// <returns>Nullable long from IDataReader column</returns>
		public static long? GetLong(this IDataReader reader, string columnName)
        {
            var index = reader.GetOrdinal(columnName);

            if (reader.IsDBNull(index))
                return null;

            var val = reader.GetValue(index);
            // Converts any numeric column type to long; a value outside the long range throws
            // OverflowException.
            return Convert.ToInt64(val);
        }

        /// <summary>
        /// Handles nullable string columns (strings are already nullable -- but this is more consistent)
        /// </summary>
        /// <returns>String from IDataReader column</returns>
        public static string GetString(this IDataReader reader, string columnName)
        {
            var index = reader.GetOrdinal(columnName);
            
			if (reader.IsDBNull(index))
                return null;

            // Unlike GetInt and GetLong, the typed getter is used here, so the column must already
            // hold a string.
            return reader.GetString(index);
        }

        /// <summary>
        /// Handles nullable Guid columns
        /// </summary>
        /// <returns>Guid from IDataReader column</returns>
        public static Guid? GetGuid(this IDataReader reader, string columnName)
        {
            var index = reader.GetOrdinal(columnName);
            
			if (reader.IsDBNull(index))
                return null;

            // The column must hold a Guid; there is no conversion from a string.
            return reader.GetGuid(index);
        }

        /// <summary>
        /// Handles nullable double columns
        /// </summary>
        /// <returns>Double from IDataReader column</returns>
        public static double? GetDouble(this IDataReader reader, string columnName)
        {
            int index = reader.GetOrdinal(columnName);

            if (reader.IsDBNull(index))
                return null;

            // The column must be stored as a double; there is no conversion from other numeric
            // types.
            return reader.GetDouble(index);
        }

        /// <summary>
        /// Handles nullable DateTime columns
        /// </summary>
        /// <returns>DateTime from IDataReader column</returns>
        public static DateTime? GetDateTime(this IDataReader reader, string columnName)
        {
            var index = reader.GetOrdinal(columnName);

            if (reader.IsDBNull(index))
                return null;

            // The column must be a date type; string columns are not parsed.
            return reader.GetDateTime(index);
        }
	}
}
