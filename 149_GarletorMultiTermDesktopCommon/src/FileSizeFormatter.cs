namespace Garletor.MultiTerm.Desktop.Common
{
    using System;

	/// <summary>
	/// This class implements the <see cref="ICellDataFormatter"/> interface, and allows each 
	/// file size, in which the cell data base on, to be formatted into 
	/// a string display properly within a data cell in a <see cref="DataList"/>
    /// <para>A non-zero value of <b>size</b> will be divided by 1024 and 
    /// added by 1 to be formatted as "x KB". 
    /// A size of zero is formatted as "0 KB".</para>
	/// </summary>
	public class FileSizeFormatter : ICellDataFormatter
	{
		#region ICellDataFormatter method

		/// <summary>
		/// This method will transform a file size to a formated string.
		/// </summary>
		/// <param name="data"><see cref="System.object"/>.  One of file sizes can be convert to long and passed to the method.</param>
		/// <returns><see cref="System.string"/>. Returned file size formatted as "x KB".</returns>
        /// <example>"100 KB", "2 KB"</example>
		public string FormatData(object data)
		{
            // Convert.ToInt64 throws on DBNull and on values it cannot convert.
            long fileSize = Convert.ToInt64(data);
            return FormatFileSize(fileSize);
		}

        /// <summary>
        /// Any non-zero size rounds up to the next kilobyte, and 1024 bytes shows as "2 KB". Sizes
        /// are grouped by thousands in the current culture, for example 2,048,000 bytes gives
        /// "2,001 KB".
        /// </summary>
        public static string FormatFileSize(long size)
        {
            return string.Format("{0:N0} KB", size == 0 ? 0 : size / 1024 + 1);
        }

        #endregion
	}
}
