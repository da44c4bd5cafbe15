namespace Garletor.MultiTerm.Desktop.Common
{
	using System;
	using System.Globalization;

	/// <summary>
	/// This class implements the <see cref="ICellDataFormatter"/> interface, and allows each 
	/// datetime value, in which the cell data are bound to, to be formatted into a string displaying 
	/// the properly within a data cell in a <see cref="DataList"/>
	/// </summary>
	public class DateTimeCellDataFormatter : ICellDataFormatter
	{
        private string _notSetString;
        private string _format;

		#region Constructors
        /// <summary>
        /// Constructor, default value is "".
        /// </summary>
        public DateTimeCellDataFormatter()
            : this("")
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="notSetString">String displayed when the bound data are not a date or are set to DateTime.MinValue or DateTime.MaxValue.</param>     
        public DateTimeCellDataFormatter(string notSetString) : this(notSetString, false)
        {
            // This repeats what the chained constructor has already set.
            _notSetString = notSetString;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="notSetString">String displayed when the bound data are not a date or are set to DateTime.MinValue or DateTime.MaxValue.</param>
        /// <param name="longTimeFormat">Boolean, time format -- use long time format (HH:mm:ss) when <strong>true</strong>; use short time format (HH:mm) when <strong>false</strong>.</param>
        public DateTimeCellDataFormatter(string notSetString, bool longTimeFormat)
        {
            _notSetString = notSetString;
            // The pattern is taken from the culture at construction time, so a later change of
            // culture does not affect formatters that already exist.
            if(DateTimeFormatInfo.CurrentInfo != null)
            {
                _format = longTimeFormat ? DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.LongTimePattern : DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
            }
        }
        #endregion

        #region ICellDataFormatter members & methods
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        public string NotSetString
        {
            get { return _notSetString; }
            set { _notSetString = value; }
        }
        
        /// <summary>
        /// This method will formatted the supplied datetime value into a string displaying the properly within a data cell in a <see cref="DataList"/>.
        /// </summary>
        /// <param name="data">A <see cref="System.object"/>. Supplied CLI object, e.g. <see cref="System.DateTime"/></param>
        /// <returns>A <see cref="System.string"/>. If the bound data is not a date or equals DateTime.MinValue or DateTime.MaxValue, <strong>_notSetString</strong> is returned, otherwise <br></br><strong>data.ToString(_format)</strong> is returned.</returns>
        public virtual string FormatData(object data)
        {
            if (data is DateTime)
            {
                DateTime date = (DateTime)data;

                // MinValue and MaxValue are treated as "not set" only when they match exactly,
                // including the time of day.
                if (date == DateTime.MinValue || date == DateTime.MaxValue)
                {
                    return _notSetString;
                }
                
                // Format can be replaced through its property; a null format gives the default
                // DateTime string.
                return date.ToString(Format);
            }

            return _notSetString;
        }
        #endregion
	}
}
