// Stand-in for Microsoft.Office.Interop.Word.WdLanguageID (Word's interop assembly): a language by its Windows
// language identifier (LCID); any LCID may be cast to it.
namespace Microsoft.Office.Interop.Word
{
	public enum WdLanguageID
	{
		wdLanguageNone = 0,
		wdNoProofing = 1024,
		wdEnglishUS = 1033,
		wdEnglishUK = 2057,
		wdGerman = 1031,
		wdFrench = 1036,
		wdSpanish = 1034,
		wdItalian = 1040,
		wdDutch = 1043,
		wdJapanese = 1041
	}
}
