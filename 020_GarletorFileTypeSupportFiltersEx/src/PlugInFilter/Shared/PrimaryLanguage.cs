/*
 * Lists primary language identifiers as a flat, gap-free sequence from Neutral at 0 to Sami at 65,
 * with no duplicated values, so each number maps back to exactly one name. Regional variants are
 * not encoded in this enum.
 */
namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.Shared
{
	/// <summary>
	/// Primary Language Identifiers.
	/// </summary>
	public enum PrimaryLanguage
	{

		/// <summary>
		/// Zero, so an unset field or default(PrimaryLanguage) reads as Neutral.
		/// </summary>
		Neutral = 0,

		Arabic = 1,
		Bulgarian = 2,
		Catalan = 3,
		Chinese = 4,
		Czech = 5,
		Danish = 6,
		German = 7,
		Greek = 8,
		English = 9,
		Spanish = 10,
		Finnish = 11,
		French = 12,
		Hebrew = 13,
		Hungarian = 14,
		Icelandic = 15,
		Italian = 16,
		Japanese = 17,
		Korean = 18,
		Dutch = 19,
		Norwegian = 20,
		Polish = 21,
		Portuguese = 22,
		RhaetoRoman = 23,
		Romanian = 24,
		Russian = 25,
		SerboCroatian = 26,
		Slovakian = 27,
		Albanian = 28,
		Swedish = 29,
		Thai = 30,
		Turkish = 31,
		Urdu = 32,
		Indonesian = 33,
		Ukrainian = 34,
		Byelorussian = 35,
		Slovenian = 36,
		Estonian = 37,
		Latvian = 38,
		Lithuanian = 39,
		Maori = 40,
		Farsi = 41,
		Vietnamese = 42,
		Armenian = 43,
		Azeri = 44,
		Basque = 45,
		Sorbian = 46,
		Macedonian = 47,
		Tsonga = 48,
		Xhosa = 49,
		Zulu = 50,
		Afrikaans = 51,
		Faeroese = 52,
		Maltese = 53,

		Gaelic = 54,              // ISO Code "gd"

		Malay = 55,

		Kazakh = 56,
		Swahili = 57,
		Tagalog = 58,        // Philippines - shares codepage 1252 with English
		Kyrgyz = 59,
		Uzbek = 60,
		Tatar = 61,
		Mongolian = 62,
		Galician = 63,
		Sotho = 64,
		/// <summary>
		/// Last value; any number above 65 cast to this enum has no named member.
		/// </summary>
		Sami = 65

	}
}
