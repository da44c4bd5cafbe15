/*
 * Declares the COM-facing contract for file type detection. The FileType enum names each category
 * a sniffer can report, and IFileSniffer exposes a single Sniff call that maps a file path to one
 * of them. The explicit integer values, the Guid and the DispId fix what COM clients see.
 */
using System.Runtime.InteropServices;

namespace Drarovex.Filters
{
	public enum FileType : int
	{
		/// <summary>
		/// Zero is the fallback the sniffer returns for a missing or empty file and for content
		/// none of its checks recognise.
		/// </summary>
		Unknown = 0,
		FrameMakerNative = 1,
		FrameMakerExport = 2,
		STaggerFRtf = 3,
		STaggerFText = 4,
		STaggerFAncillaryRtf = 5,
		STaggerFAncillaryText = 6,
		STaggerFOrg = 7,
		InDesignNative = 8,
		InDesignUnicodeExport = 9,
		InDesignNonUnicodeExport = 10,
		InDesignStoryCollected = 11,
		InterleafNative = 12,
		InterleafDocExport = 13,
		InterleafStyExport = 14,
		STaggerIRtf = 15,
		STaggerIText = 16,
		STaggerIAncillaryRtf = 17,
		STaggerIAncillaryText = 18,
		STaggerIOrg = 19,
		STaggerICatRtf = 20,
		STaggerICatText = 21,
		STaggerVerifyRtf = 22,
		STaggerVerifyText = 23,
		PageMakerNative = 24,
		PageMakerExport = 25,
		PageMakerStoryCollected = 26,
		QuarkXPressNative = 27,
		QuarkXPressExport = 28,
		QuarkXPressStoryCollected = 29,
		VenturaNative = 30,
		VenturaExport = 31,
		WordDocument = 32,
		PowerPointPresentation = 33,
		ExcelWorkbook = 34,
		Executable = 35,
		Resource = 36,
		Html = 37,
		Rtf = 38,
		Sgml = 39,
		Xml = 40,
		Xsl = 41,
		Zip = 42,
		Pdf = 43,
		TagSettings = 44,
		Bif = 45,
		DrarovexTagRaw = 46,
		WorkbenchRtf = 47,
		MultiTerm5Termbase = 48,
		MultiTermiXTermbase = 49,
		TranslationMemory = 50,
		GraphicTif = 51,
		GraphicEps = 52,
		GraphicBmp = 53,
		GraphicShg = 54,
		GraphicWmf = 55,
		GraphicGif = 56,
		GraphicJpg = 57,
		GraphicPng = 58,
		GraphicPsd = 59,
		GraphicPct = 60,
		GraphicCgm = 61,
		GraphicCdr = 62,
		MultimediaMpg = 63,
		MultimediaAvi = 64,
		MultimediaWav = 65,
		MultimediaMp3 = 66,
		MultimediaMid = 67,
		DrarovexTagComments = 68,
		PimComments = 69,
		/// <summary>
		/// Each value is explicit, so later formats such as these sit at the end without
		/// renumbering earlier members that callers may store.
		/// </summary>
		ExcelWorkbook2007 = 70,
		WordDocument2007 = 71,
		PowerPointPresentation2007 = 72,
	}

	[Guid("6157B4AF-1C30-43e3-8044-E4BFC71F0CD5")]
	public interface IFileSniffer
	{
		/// <summary>
		/// A fixed dispatch id lets late-bound COM callers invoke Sniff by number.
		/// </summary>
		[DispId(1)]
		FileType Sniff(string fileName);
	}
}
