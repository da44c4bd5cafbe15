namespace Garletor.MultiTerm.Desktop.Common
{
	using System;
	using System.Globalization;

	/// <summary>
    /// This class implements the <see cref="ICellDataFormatter"/> interface, and allows each 
    /// date value, in which the cell data are bound to, to be formatted into a string displaying 
    /// the properly within a data cell in a <see cref="DataList"/> 
	/// </summary>
	public class DateCellDataFormatter : ICellDataFormatter
	{
        private string _notSetString;

        #region Constructors
        /// <summary>
        /// Constructor, default value is "".
        /// </summary>
        public DateCellDataFormatter()
            : this("")
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="notSetString">String displayed when the bound data are not a date or fall on the date of DateTime.MinValue or DateTime.MaxValue.</param>     
        public DateCellDataFormatter(string notSetString) 
        {
            _notSetString = notSetString;
        }
        #endregion

        #region ICellDataFormatter methods
        /// <summary>
        /// This method will formatted the supplied datetime value into a string displaying the properly within a data cell in a <see cref="DataList"/>.
        /// </summary>
        /// <param name="data">A <see cref="System.object"/>. Supplied CLI object, e.g. <see cref="System.DateTime"/></param>
        /// <returns>A <see cref="System.string"/>. If the bound data is not a date or falls on the date of DateTime.MinValue or DateTime.MaxValue, <strong>_notSetString</strong> is returned, otherwise <strong>data.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern)</strong> is returned.</returns>    
        public string FormatData(object data)
        {
            if (data is DateTime)
            {
                DateTime date = (DateTime)data;

                // Only the date part is compared, so any time on the first or the last
                // representable day counts as not set.
                if (date.Date == DateTime.MaxValue.Date || date.Date == DateTime.MinValue.Date) 
                {
                    return _notSetString;
                }

                if(DateTimeFormatInfo.CurrentInfo != null)
                {
                    return date.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern);
                }
            }
            else
            {
                return _notSetString;
            }

            // Reached only when there is no current format info.
            return string.Empty;
        }
        #endregion
	}
}
