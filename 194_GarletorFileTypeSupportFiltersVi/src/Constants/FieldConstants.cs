/*
 * Shared tokens and numeric factors for handling field formats: address markers, quote and escape
 * delimiters, case masks, calendar identifiers, and unit and time conversion factors.
 */
namespace Garletor.FileTypeSupport.Filters.Visio.Constants
{
	internal static class FieldConstants
	{
		public const string AddressToUpper = "@+";
		public const string AddressToLower = "@-";
		public const string Address = "@";

		public const string Backslash = "\\";
		public const string DoubleQuote = "\"";
		public const string SingleQuote = "'";

		public const string StartEscape = "esc(";
		public const string EndEscape = ")";

		public const string StartAngleBracket = "<";
		public const string EndAngleBracket = ">";

		public const string NumberSign = "#";
		public const string Zero = "0";
		public const string Space = " ";

		public const string StartSquareBracket = "[";

		/// <summary>
		/// Masks come in a lowercase set and an uppercase set, each with one, two and three letters
		/// for symbol, value and text.
		/// </summary>
		public const string SymbolLowercaseMask = "u";
		public const string ValueLowercaseMask = "uu";
		public const string TextLowercaseMask = "uuu";

		public const string SymbolUppercaseMask = "U";
		public const string ValueUppercaseMask = "UU";
		public const string TextUppercaseMask = "UUU";

		public const string UmAlQuraCalendarValueId = "13";
		public const string MiddleEastFrenchCalendarValueId = "11";

		/// <summary>
		/// Length factors are 12 inches per foot and 25.4 millimetres per inch, so 2 feet is 24
		/// inches, or 609.6 millimetres.
		/// </summary>
		public const double SizeFeetsInchs = 12;
		public const double SizeMilimetersInInchs = 25.4;
		public const double FractionAccuracy = 0.001;

		/// <summary>
		/// The time factors agree with one another: 24 hours × 60 gives 1440 minutes per day, and
		/// 1440 × 60 gives 86400 seconds.
		/// </summary>
		public const double SizeWeeksInDays = 7;
		public const double SizeDaysInHours = 24;
		public const double SizeDaysInMinutes = 1440;
		public const double SizeDaysInSeconds = 86400;
		public const double SizeHoursInMinutes = 60;
		public const double SizeMinutesInSeconds = 60;
	}
}
