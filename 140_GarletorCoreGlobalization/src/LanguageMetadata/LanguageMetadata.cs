using System.Globalization;
using System.Linq;
using Garletor.Core.Globalization.CultureMetadataManager;
using Newtonsoft.Json;

namespace Garletor.Core.Globalization.LanguageMetadata
{
	/// <summary>
	/// Identity data of one language, read from its LanguageMetadata_*.json file; the date, time and number
	/// formats come from the .NET culture of the same name (the invariant culture for the empty name).
	/// </summary>
	public class LanguageMetadata
	{
		private CultureInfo _culture;

		public string Name { get; set; }

		public int LCID { get; set; }

		public int KeyboardLayoutId { get; set; }

		public string NativeName { get; set; }

		public string TwoLetterISOLanguageName { get; set; }

		public string ThreeLetterISOLanguageName { get; set; }

		public string ThreeLetterWindowsLanguageName { get; set; }

		[JsonIgnore]
		public DateTimeFormatInfo DateTimeFormat => Culture.DateTimeFormat;

		[JsonIgnore]
		public NumberFormatInfo NumberFormat => Culture.NumberFormat;

		[JsonIgnore]
		public string AMDesignator => DateTimeFormat.AMDesignator;

		[JsonIgnore]
		public string PMDesignator => DateTimeFormat.PMDesignator;

		/// <summary>
		/// The era names of the culture's calendar, e.g. "A.D." for the Gregorian calendar.
		/// </summary>
		[JsonIgnore]
		public string[] EraNames => DateTimeFormat.Calendar.Eras.Select(e => DateTimeFormat.GetEraName(e)).ToArray();

		private CultureInfo Culture => _culture ?? (_culture = CultureInfo.GetCultureInfo(Name));

		/// <summary>
		/// Throws CultureMetadataException when the metadata has no name or names a culture .NET does not know.
		/// </summary>
		internal void Validate()
		{
			if (Name == null)
			{
				throw new CultureMetadataException("LanguageMetadata without Name");
			}
			try
			{
				_culture = CultureInfo.GetCultureInfo(Name);
			}
			catch (CultureNotFoundException e)
			{
				throw new CultureMetadataException("LanguageMetadata for unknown culture " + Name, e);
			}
		}
	}
}
