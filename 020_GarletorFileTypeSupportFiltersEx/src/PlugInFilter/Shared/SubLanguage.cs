namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.Shared
{
	/// <summary>
	/// Sub-Language Identifiers.
	/// </summary>
	public enum SubLanguage
	{

		/// <summary>
		/// The first three values are generic and apply to any primary language; the regional
		/// values start at 3.
		/// </summary>
		Neutral = 0,                                 // language neutral
		Default = 1,                                 // user default
		SysDefault = 2,                              // system default

		ArabicSaudiArabia = 3,      // Arabic (Saudi Arabia)
		ArabicIraq = 4,             // Arabic (Iraq)
		ArabicEgypt = 5,            // Arabic (Egypt)
		ArabicLibya = 6,            // Arabic (Libya)
		ArabicAlgeria = 7,          // Arabic (Algeria)
		ArabicMorocco = 8,          // Arabic (Morocco)
		ArabicTunisia = 9,          // Arabic (Tunisia)
		ArabicOman = 10,             // Arabic (Oman)
		ArabicYemen = 11,            // Arabic (Yemen)
		ArabicSyria = 12,            // Arabic (Syria)
		ArabicJordan = 13,           // Arabic (Jordan)
		ArabicLebanon = 14,          // Arabic (Lebanon)
		ArabicKuwait = 15,           // Arabic (Kuwait)
		ArabicUAE = 16,              // Arabic (U.A.E)
		ArabicBahrain = 17,          // Arabic (Bahrain)
		ArabicQatar = 18,            // Arabic (Qatar)

		ChineseTraditional = 19,     // Chinese (Traditional)
		ChineseSimplified = 20,      // Chinese (Simplified)
		ChineseHongkong = 21,        // Chinese (Hong Kong)
		ChineseSingapore = 22,       // Chinese (Singapore)

		/// <summary>
		/// Each group of members belongs to one primary language, and the numbers run on across
		/// groups, so a value names one region on its own without needing the primary language too.
		/// </summary>
		German = 23,                 // German
		GermanSwiss = 24,            // German (Swiss)
		GermanAustrian = 25,         // German (Austrian)
		GermanLuxembourg = 26,       // German (Luxembourg)
		GermanLiechtenstein = 27,    // German (Liechtenstein)

		EnglishUnitedStates = 28, // English (USA)
		EnglishUnitedKingdom = 29,   // English (UK)
		EnglishAustralia = 30,       // English (Australian)
		EnglishCanada = 31,          // English (Canadian)
		EnglishNewZeland = 32,       // English (New Zealand)
		EnglishIreland = 33,         // English (Irish)
		EnglishSouthAfrica = 34,     // English (South Africa)
		EnglishJamaica = 35,         // English (Jamaica)
		EnglishCaribbean = 36,       // English (Caribbean)
		EnglishBelize = 37,          // English (Belize)
		EnglishTrinidad = 38,        // English (Trinidad)

		/// <summary>
		/// Spanish with Traditional Sort is the plain Spanish member; Modern Sort is its own
		/// member.
		/// </summary>
		Spanish = 39,                 // Spanish (Traditional Sort)
		SpanishMexican = 40,          // Spanish (Mexican)
		SpanishModern = 41,           // Spanish (Modern Sort)
		SpanishGuatemala = 42,        // Spanish (Guatemala)
		SpanishCostaRica = 43,        // Spanish (Costa Rica)
		SpanishPanama = 44,           // Spanish (Panama)
		SpanishDominicanRepublic = 45,// Spanish (Dominican Republic)
		SpanishVenezuela = 46,        // Spanish (Venezuela)
		SpanishColombia = 47,         // Spanish (Colombia)
		SpanishPeru = 48,             // Spanish (Peru)
		SpanishArgentina = 49,        // Spanish (Argentina)
		SpanishEcuador = 50,          // Spanish (Ecuador)
		SpanishChile = 51,            // Spanish (Chile)
		SpanishUruguay = 52,          // Spanish (Uruguay)
		SpanishParaguay = 53,         // Spanish (Paraguay)
		SpanishBolivia = 54,          // Spanish (Bolivia)
		SpanishElSalvador = 55,       // Spanish (El Salvador)
		SpanishHonduras = 56,         // Spanish (Honduras)
		SpanishNicaragua = 57,        // Spanish (Nicaragua)
		SpanishPuertoRico = 58,       // Spanish (Puerto Rico)

		French = 59,                 // French
		FrenchBelgian = 60,          // French (Belgian)
		FrenchCanadian = 61,         // French (Canadian)
		FrenchSwiss = 62,            // French (Swiss)
		FrenchLuxembourg = 63,       // French (Luxembourg)

		Italian = 64,                 // Italian
		ItalianSwiss = 65,            // Italian (Swiss)

		/// <summary>
		/// The plain Korean member stands for Extended Wansung; Johab is separate.
		/// </summary>
		Korean = 66,                 // Korean (Extended Wansung)
		KoreanJohab = 67,            // Korean (Johab)

		Dutch = 68,                  // Dutch
		DutchBelgian = 69,           // Dutch (Belgian)

		NorwegianBokmal = 70,        // Norwegian (Bokmal)
		NorwegianNynorsk = 71,       // Norwegian (Nynorsk)

		PortugueseBrazilian = 72,           // Portugese (Brazilian)
		Portuguese = 73,             // Portugese (Standard)

		Romanian = 74,                           // Romanian
		RomanianMoldavia = 75,                   // Romanian (Moldavia)

		Russian = 76,                       // Russian
		RussianMoldavia = 77, 	     // Russian (Moldavia)

		/// <summary>
		/// SCCroatian and SCSerbianLatin both equal 78, so converting 78 back to a name or a string
		/// can give either one, and a switch cannot list both.
		/// </summary>
		SCCroatian = 78,       // Croatian
		SCSerbianLatin = 78,   // Serbian (Latin)
		/// <summary>
		/// The numbers stay shifted by one after the shared 78: Swedish at 80 follows Serbian
		/// Cyrillic at 79.
		/// </summary>
		SCSerbianCyrillic = 79,// Serbian (Cyrillic)


		Swedish = 80,                  // Swedish
		SwedishFinland = 81,              // Swedish (Finland)

		/// <summary>
		/// Scottish Gaelic is here as 84, while PrimaryLanguage has a single Gaelic entry.
		/// </summary>
		GaelicIreland = 82,                   // Gaelic (Ireland)
		GaelicWales = 83,                     // Gaelic (Wales)
		GaelicScotland = 84,                  // Gaelic (Scotland)

		MalayMalaysia = 85,                  // Malay (Malaysia)
		MalayBruneiDarussalam = 86,           // Malay (Brunei Darussalam)

		UzbekLatin = 87,                   // Uzbek (Latin)
		UzbekCyrillic = 88,                // Uzbek (Cyrillic)

		AzeriLatin = 89,                       // Azeri (Latin)
		/// <summary>
		/// Add new values after this one, because inserting in the middle would renumber every
		/// value after the insertion point.
		/// </summary>
		AzeriCyrillic = 90                     // Azeri (Cyrillic)

	}
}
