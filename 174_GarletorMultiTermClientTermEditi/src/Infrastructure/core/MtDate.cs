using System;
using System.Globalization;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core
{
	/// <summary>
	/// A date as entries store it in their history and date fields: "yyyy-MM-ddTHH:mm:ss", or a
	/// date alone.
	/// </summary>
	public class MtDate
	{
		private const string DATE_TIME_FORMAT = "yyyy-MM-ddTHH:mm:ss";
		private static readonly string[] READ_FORMATS = { DATE_TIME_FORMAT, "yyyy-MM-dd" };

		private readonly DateTime _date;

		/// <summary>
		/// The date and time of now.
		/// </summary>
		public MtDate() : this(DateTime.Now)
		{
		}

		public MtDate(DateTime date)
		{
			_date = date;
		}

		public virtual DateTime Date
		{
			get { return _date; }
		}

		/// <summary>
		/// Throws InvalidDateException for null and for any text not in the stored form.
		/// </summary>
		public static MtDate asDate(string value)
		{
			DateTime date;
			if (value == null || !DateTime.TryParseExact(value.Trim(), READ_FORMATS, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
			{
				throw new InvalidDateException(value);
			}
			return new MtDate(date);
		}

		public static string asString(DateTime date)
		{
			return date.ToString(DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
		}

		public override string ToString()
		{
			return asString(_date);
		}
	}
}
