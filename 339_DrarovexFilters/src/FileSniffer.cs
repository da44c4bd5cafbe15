using System;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;
using Drarovex.Interop.RTFChecker;

namespace Drarovex.Filters
{
	/// <summary>
	///		FileSniffer returns information on the type of a given file.
	///		Internally, it contacts the RTFChecker.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), Guid("E542CE5E-B607-4411-BC42-6D7F25F3FF4D")]

	public class FileSniffer : IFileSniffer
	{/// <summary>
	 ///		Constructor of FileSniffer.
	 /// </summary>

		public FileSniffer() { }

		#region MS Windows - function calls
		[DllImport("kernel32.dll")]
		private static extern int GetPrivateProfileString(string lpAppName,
														   string lpKeyName,
														   string lpDefault,
														   StringBuilder lpReturnedString,
														   int nSize,
														   string lpFileName);
		#endregion

		#region IFileSniffer - members
		/// <summary>
		/// Classifies a file in a fixed order: build the extension table once, reject missing or
		/// empty files, map the extension, and fall back to reading the content only when the
		/// extension is not in the table. A missing or zero-length file always yields Unknown.
		/// </summary>
		FileType IFileSniffer.Sniff(string fileName)
		{
			// The table lives in a static field, so it is built on the first call and then shared
			// by every FileSniffer instance in the AppDomain.
			if (SnifferState.ExtensionIndex == null)
			{
				// A capacity of 174 with a load factor of 0.5 leaves room for the 86 entries added
				// below without the table growing.
				Hashtable extensionIndex = new Hashtable(174, 0.5f);

				// Each value is a case label in the switch below, so an extension added here also
				// needs a matching case. Keys must be lower case because the lookup lowercases the
				// extension, and Hashtable.Add throws on a duplicate key.
				extensionIndex.Add("fm", 0);
				extensionIndex.Add("mif", 1);
				extensionIndex.Add("rtf", 2);
				extensionIndex.Add("txt", 3);
				extensionIndex.Add("org", 4);
				extensionIndex.Add("indd", 5);
				extensionIndex.Add("isc", 6);
				extensionIndex.Add("ildoc", 7);
				extensionIndex.Add("doc", 8);
				extensionIndex.Add("ilsty", 9);
				extensionIndex.Add("sty", 10);
				extensionIndex.Add("cat", 11);
				extensionIndex.Add("cmp", 12);
				extensionIndex.Add("p65", 13);
				extensionIndex.Add("pmd", 14);
				extensionIndex.Add("qxd", 15);
				extensionIndex.Add("xtg", 16);
				extensionIndex.Add("qsc", 17);
				extensionIndex.Add("ttg", 18);
				extensionIndex.Add("tag", 19);
				extensionIndex.Add("vp", 20);
				extensionIndex.Add("ppt", 21);
				extensionIndex.Add("pps", 22);
				extensionIndex.Add("pot", 23);
				extensionIndex.Add("pptx", 24);
				extensionIndex.Add("ppsx", 25);
				extensionIndex.Add("potx", 26);
				extensionIndex.Add("docx", 27);
				extensionIndex.Add("dotx", 28);
				extensionIndex.Add("docm", 29);
				extensionIndex.Add("dotm", 30);
				extensionIndex.Add("xlsx", 31);
				extensionIndex.Add("xltx", 32);
				extensionIndex.Add("xlsm", 33);
				extensionIndex.Add("xls", 34);
				extensionIndex.Add("exe", 35);
				extensionIndex.Add("dll", 36);
				extensionIndex.Add("ocx", 37);
				extensionIndex.Add("rc", 38);
				extensionIndex.Add("dlg", 39);
				extensionIndex.Add("properties", 40);
				extensionIndex.Add("htm", 41);
				extensionIndex.Add("html", 42);
				extensionIndex.Add("asp", 43);
				extensionIndex.Add("jsp", 44);
				extensionIndex.Add("aspx", 45);
				extensionIndex.Add("ascx", 46);
				extensionIndex.Add("hhc", 47);
				extensionIndex.Add("hhk", 48);
				extensionIndex.Add("hhx", 49);
				extensionIndex.Add("php", 50);

				extensionIndex.Add("sgm", 51);
				extensionIndex.Add("sgml", 52);
				extensionIndex.Add("xml", 53);
				extensionIndex.Add("resx", 54);
				extensionIndex.Add("ytg", 55);
				extensionIndex.Add("xsl", 56);
				extensionIndex.Add("zip", 57);
				extensionIndex.Add("pdf", 58);
				extensionIndex.Add("ini", 59);
				extensionIndex.Add("bif", 60);
				extensionIndex.Add("ttx", 61);
				extensionIndex.Add("mtw", 62);
				extensionIndex.Add("mdb", 63);
				extensionIndex.Add("tmw", 64);
				extensionIndex.Add("tif", 65);
				extensionIndex.Add("tiff", 66);
				extensionIndex.Add("eps", 67);
				extensionIndex.Add("bmp", 68);
				extensionIndex.Add("shg", 69);
				extensionIndex.Add("wmf", 70);
				extensionIndex.Add("gif", 71);
				extensionIndex.Add("jpg", 72);
				extensionIndex.Add("jpeg", 73);
				extensionIndex.Add("png", 74);
				extensionIndex.Add("psd", 75);
				extensionIndex.Add("pct", 76);
				extensionIndex.Add("pict", 77);
				extensionIndex.Add("cgm", 78);
				extensionIndex.Add("cdr", 79);
				extensionIndex.Add("mpg", 80);
				extensionIndex.Add("mpeg", 81);
				extensionIndex.Add("wav", 82);
				extensionIndex.Add("avi", 83);
				extensionIndex.Add("mp3", 84);
				extensionIndex.Add("mid", 85);

				SnifferState.ExtensionIndex = extensionIndex;
			}
			// -1- size is an important fact - sniff it first
			if (!File.Exists(fileName))
				return FileType.Unknown;

			// The file is opened only to read its length. This call is outside any try block, so a
			// locked or unreadable file throws to the caller.
			FileStream fs = File.OpenRead(fileName);
			long fsLength = fs.Length;
			fs.Close();

			if (fsLength == 0)
				return FileType.Unknown;

			// -2- try file's extension
			String[] splittedFileName = fileName.Split(new Char[] { '.' });

			// The text after the last dot is used, e.g. "Guide.v2.mif" gives "mif". A name with no
			// dot yields the whole name, which normally lands in the default case.
			String fileExtension = splittedFileName[splittedFileName.Length - 1];

			String fileExtensionLowerCase = fileExtension.ToLower();

			// Hashtable returns null for a missing key, and the int? cast turns that into -1,
			// which reaches the default case.
			switch (((int?)SnifferState.ExtensionIndex[fileExtensionLowerCase]) ?? -1) {
				case 0: // Frame Native Maker
					return FileType.FrameMakerNative;
				case 1: // Frame Export Maker
					return FileType.FrameMakerExport;
				case 2: // Rtf types
					return RecognizeRtfType(fileName);
				case 3: // Txt types
					return RecognizeTxtType(fileName);
				case 4: // Org types
					return RecognizeOrgType(fileName);
				case 5: // Indesign Native
					return FileType.InDesignNative;
				case 6: // Indesign story colleced
					return FileType.InDesignStoryCollected;
				case 7: // Ildoc types
					return RecognizeIldocType(fileName);
				case 8: // Doc types
					return RecognizeDocType(fileName);
				case 9:	// Sty types
				case 10:
					return RecognizeStyType(fileName);
				case 11: // Catalog types
					return RecognizeCatType(fileName);
				case 12: // Verify types
					return RecognizeCmpType(fileName);
				case 13: // PageMaker Native Maker
				case 14:
					return FileType.PageMakerNative;
				case 15: // QuarkXpress Native Maker
					return FileType.QuarkXPressNative;
				case 16: // QuarkXpress Export Maker
					return FileType.QuarkXPressExport;
				case 17:
				case 18:
				case 19:
					return FileType.QuarkXPressStoryCollected;
				case 20: // Ventura Native Maker
					return FileType.VenturaNative;
				case 21:	// PowerPoint
				case 22:
				case 23:
					return FileType.PowerPointPresentation;
				case 24:
				case 25:
				case 26:
					return FileType.PowerPointPresentation2007;
				case 27:	// Word doc
				case 28:
				case 29:
				case 30:
					return FileType.WordDocument2007;
				case 31:	// Excel
				case 32:
				case 33:
					return FileType.ExcelWorkbook2007;
				case 34:	// Excel
					return FileType.ExcelWorkbook;
				case 35:	// Executable
				case 36:
				case 37:
					return FileType.Executable;
				case 38:	// Resource
				case 39:
				case 40:
					return FileType.Resource;
				case 41:	// Html
				case 42:
				case 43:
				case 44:
				case 45:
				case 46:
				case 47:
				case 48:
				case 49:
				case 50:
					return FileType.Html;
				case 51:	// Sgml
				case 52:
					return FileType.Sgml;
				case 53:	// Xml
				case 54:
				case 55:
					return FileType.Xml;
				case 56:	// Xsl
					return FileType.Xsl;
				case 57:	// Zip
					return FileType.Zip;
				case 58:	// Pdf
					return FileType.Pdf;
				case 59:	// Ini / Gtg
					return RecognizeIniType(fileName);
				case 60:	// Bif
					return FileType.Bif;
				case 61:	// Drarovex Tag Raw
					return FileType.DrarovexTagRaw;
				case 62:	// MultiTerm V5 Termbase
					return FileType.MultiTerm5Termbase;
				case 63:	// Access - MultiTerm X Termbase
					return RecognizeMdbType(fileName);
				case 64:	// Translation memories
					return FileType.TranslationMemory;
				case 65:	// Graphics
				case 66:
					return FileType.GraphicTif;
				case 67:
					return FileType.GraphicEps;
				case 68:
					return FileType.GraphicBmp;
				case 69:
					return FileType.GraphicShg;
				case 70:
					return FileType.GraphicWmf;
				case 71:
					return FileType.GraphicGif;
				case 72:
				case 73:
					return FileType.GraphicJpg;
				case 74:
					return FileType.GraphicPng;
				case 75:
					return FileType.GraphicPsd;
				case 76:
				case 77:
					return FileType.GraphicPct;
				case 78:
					return FileType.GraphicCgm;
				case 79:
					return FileType.GraphicCdr;
				case 80:	// Multimedia
				case 81:
					return FileType.MultimediaMpg;
				case 82:
					return FileType.MultimediaWav;
				case 83:
					return FileType.MultimediaAvi;
				case 84:
					return FileType.MultimediaMp3;
				case 85:
					return FileType.MultimediaMid;
				default: // action unknown
					// -3- try opening the file and reading the header
					return RecognizeUnknownType(fileName);
			}
		}

		#endregion

		#region file specific code functions

		/// <summary>
		/// A .rtf file whose first line does not start with the RTF prefix returns Unknown and
		/// never reaches the content fallback. Tagger output is checked before Workbench output,
		/// and plain Rtf is the last resort.
		/// </summary>
		static FileType RecognizeRtfType(string fileName)
		{
			if (TextFileHeadMatches(fileName, @"{\rtf"))
			{
				FileType result;
				// first check for the tagger's I/F RTF output 
				result = RecognizeSTaggerRtf(fileName);

				if (result != FileType.Unknown)
				{
					return result;
				}

				// second check for the Workbench's RTF output 
				result = RecognizeWorkbenchRtf(fileName);

				if (result != FileType.Unknown)
				{
					return result;
				}
				// if all wasn't successful, this is just RTF 
				return FileType.Rtf;
			}

			return FileType.Unknown;
		}

		/// <summary>
		/// The UTF-16 InDesign check opens its own reader first. The remaining checks share one
		/// default reader and its first line, and some of them consume further lines or close the
		/// reader, so their order matters. Any exception is written to the console and gives
		/// Unknown.
		/// </summary>
		static FileType RecognizeTxtType(string fileName)
		{
			FileType resultFileType = FileType.Unknown;

			try
			{
				resultFileType = RecognizeIndesignUnicodeTxt(fileName);

				if (resultFileType != FileType.Unknown)
				{
					return FileType.InDesignUnicodeExport;
				}

				FileStream fs = File.OpenRead(fileName);
				StreamReader sr = new StreamReader(fs);

				string startLine = sr.ReadLine();

				//first check for the tagger's text output 
				resultFileType = RecognizeSTaggerTxt(sr, startLine);

				if (resultFileType != FileType.Unknown)
				{
					return resultFileType;
				}

				//now check for the INDD non-unicode output 
				resultFileType = RecognizeIndesignNonUniTxt(sr, startLine);

				if (resultFileType != FileType.Unknown)
				{
					return resultFileType;
				}

				// IndexOf(...) == 0 is used as a prefix test, and it is case-sensitive.
				if (startLine.IndexOf(@"<PMTags1.0 win>", 0) == 0)
				{
					sr.Close();
					return FileType.PageMakerExport;
				}

				if (startLine.IndexOf(@"<PMTags1.0 mac>", 0) == 0)
				{
					sr.Close();
					return FileType.PageMakerExport;
				}

				// quick filter for PageMaker story collected type
				if (startLine.IndexOf(@"<$PMExtTags", 0) == 0)
				{
					sr.Close();
					return FileType.PageMakerStoryCollected;
				}

				// quick filter for Ventura export type
				if (startLine.IndexOf(@"@Z_STYLE70", 0) == 0)
				{
					sr.Close();
					return FileType.VenturaExport;
				}
				sr.Close();

				return FileType.Unknown;
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("{0}", e);
			}
			return FileType.Unknown;
		}

		/// <summary>
		/// The FrameMaker marker is tested before the Interleaf marker, and a file matching neither
		/// returns Unknown.
		/// </summary>
		static FileType RecognizeOrgType(string fileName)
		{
			// first check for the tagger's Framemaker org files
			if (TextFileHeadMatches(fileName, "<MIFFile"))
			{
				return FileType.STaggerFOrg;
			}

			// second check for the tagger's Indesign org files
			if (TextFileHeadMatches(fileName, "<!OPS, Version ="))
			{
				return FileType.STaggerIOrg;
			}

			return FileType.Unknown;
		}

		static FileType RecognizeIldocType(string fileName)
		{
			if (IsInterleafNative(fileName))
			{
				return FileType.InterleafNative;
			}

			if (IsInterleafExport(fileName))
			{
				return FileType.InterleafDocExport;
			}

			return FileType.Unknown;
		}

		/// <summary>
		/// The Interleaf byte signature is tried before the text checks, and the Word tests run
		/// last.
		/// </summary>
		static FileType RecognizeDocType(string fileName)
		{
			// type checking order is important: .doc, Interleaf Native, Interleaf Export file

			if (IsInterleafNative(fileName))
			{
				return FileType.InterleafNative;
			}

			if (IsInterleafExport(fileName))
			{
				return FileType.InterleafDocExport;
			}

			if (IsMicrosoftWord(fileName))
			{
				return FileType.WordDocument;
			}

			return FileType.Unknown;
		}

		static FileType RecognizeStyType(string fileName)
		{
			if (IsInterleafNative(fileName))
			{
				return FileType.InterleafNative;
			}

			if (IsInterleafExport(fileName))
			{
				return FileType.InterleafStyExport;
			}

			return FileType.Unknown;
		}

		/// <summary>
		/// Every .cat file gets a tagger catalog type, so this method never returns Unknown.
		/// </summary>
		static FileType RecognizeCatType(string fileName)
		{
			// first check for RTF catalog types
			if (TextFileHeadMatches(fileName, "{\\rtf"))
			{
				return FileType.STaggerICatRtf;
			}
			else
			{
				return FileType.STaggerICatText;
			}
		}

		static FileType RecognizeCmpType(string fileName)
		{
			// first check for RTF Verification types
			if (TextFileHeadMatches(fileName, "{\\rtf"))
			{
				return FileType.STaggerVerifyRtf;
			}
			else
			{
				return FileType.STaggerVerifyText;
			}
		}

		/// <summary>
		/// The INI key is read through the Win32 profile API into a buffer of 200 characters. If
		/// the section or key is absent, the empty result makes the file Unknown.
		/// </summary>
		static FileType RecognizeIniType(string fileName)
		{
			StringBuilder desc = new StringBuilder(200);
			GetPrivateProfileString("GeneralSGMLSettings", "DescriptiveName", null, desc, desc.Capacity, fileName);

			if (desc.Length != 0)
			{
				return FileType.TagSettings;
			}

			return FileType.Unknown;
		}

		/// <summary>
		/// Returns the termbase type without reading the file.
		/// </summary>
		static FileType RecognizeMdbType(string fileName)
		{
			// For the time being, every .mdb is considered to be a valid MultiTerm iX termbase
			return FileType.MultiTermiXTermbase;
		}

		/// <summary>
		/// Only reached for extensions not in the table. It tries HTML, then RTF, then XML prefixes
		/// on the first line, all case-sensitive.
		/// </summary>
		static FileType RecognizeUnknownType(string fileName)
		{
			if (TextFileHeadMatches(fileName, "<html"))
			{
				return FileType.Html;
			}

			if (TextFileHeadMatches(fileName, @"{\rtf"))
			{
				return FileType.Rtf;
			}
			
			// the first possibility has no BOM (EF BB BF)
			// the second possibility has the BOM sent unnoticed (FE FF)
			// the third possibility has the BOM PROPERLY RECOGNIZED (FF FE)
			if (TextFileHeadMatches(fileName, "<?xml version")
				|| TextFileHeadMatches(fileName, "\xFFFE<?xml version")
				|| TextFileHeadMatches(fileName, "\xFEFF<?xml version"))
			{
				return FileType.Xml;
			}

			return FileType.Unknown;
		}

		/// <summary>
		/// Sixteen-byte signature compared against the first sixteen bytes of the file.
		/// </summary>
		static readonly byte[] InterleafNativeFirstBytes = new byte[] { 0x88, 0x4F, 0x50, 0x53, 0x00, 0x00, 0x00, 0x0F, 0x00, 0x93, 0x00, 0x09, 0x00, 0x21, 0xFE, 0x12 };

		static bool IsInterleafNative(string fileName)
		{
			// If the file is shorter than 16 bytes, the unread bytes stay zero and are still
			// compared. A read error is logged and the comparison still runs.
			byte[] Header = new byte[16];

			try
			{
				FileStream fs = File.OpenRead(fileName);
				fs.Read(Header, 0, Header.Length);
				fs.Close();
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("{0}", e);
			}

			bool matching = true;
			for (int i = 0; i <= (Header.Length - 1); i++)
			{
				if (Header[i] != InterleafNativeFirstBytes[i])
				{
					matching = false;
					break;
				}
			}

			if (matching) return true;
			return false;
		}

		static bool IsInterleafExport(string fileName)
		{
			// check for the tagger's Indesign org files
			if (TextFileHeadMatches(fileName, "<!OPS, Version ="))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Check if the passed file's first line matches the given string
		/// </summary>
		static bool TextFileHeadMatches(string fileName, string stringToMatch)
		{
			try
			{
				Stream sf = File.OpenRead(fileName);
				StreamReader sr = new StreamReader(sf);

				string startLine = sr.ReadLine();
				sr.Close();

				startLine.ToLower();

				//try to find the stringToMatch in startLine 
				if (0 == startLine.IndexOf(stringToMatch, 0))
				{
					return true;
				}
				return false;
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("{0}", e);
			}
			return false;
		}

		/// <summary>
		/// Check if the passed file contains the given string somewhere within
		/// </summary>
		/// <param name="stringToMatch">string to look for</param>
		/// <param name="Unicode">Unicode or ANSI encoding</param>
		/// <param name="sanityLimit">hit this many lines when no search result: then give up</param>
		static bool TextFileContains(string fileName, string stringToMatch, bool Unicode, int sanityLimit)
		{
			try
			{
				Stream sf = File.OpenRead(fileName);

				StreamReader sr;

				if (Unicode)
				{
					sr = new StreamReader(sf, Encoding.Unicode);
				}
				else
				{
					sr = new StreamReader(sf);
				}

				int sanity = 0;

				while (sr.Peek() > -1)
				{
					string startLine = sr.ReadLine();

					//try to find the stringToMatch in startLine 
					if (startLine.IndexOf(stringToMatch, 0) >= 0)
					{
						sr.Close();
						return true;
					}
					if (sanityLimit > 0)
					{
						sanity++;
						if (sanity > sanityLimit)
						{
							sr.Close();
							return false;
						}
					}
				}
				sr.Close();
				return false;
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("{0}", e);
			}
			return false;
		}

		static FileType RecognizeSTaggerRtf(string fileName)
		{
			bool FrameMaker = false;
			bool Interleaf = false;

			try
			{
				FileStream fs = File.OpenRead(fileName);
				StreamReader sr = new StreamReader(fs);

				string startLine = CheckSTaggerRtfForI(ref sr, ref FrameMaker, ref Interleaf);

				if (FrameMaker == false && Interleaf == false)
				{
					sr.Close();
					return FileType.Unknown;
				}

				if (startLine.IndexOf("<file") >= 0)
				{
					sr.Close();
					return FrameMaker ? FileType.STaggerFAncillaryRtf : FileType.STaggerIAncillaryRtf;
				}
				if (CheckSTaggerRtfAncillary(sr))
				{
					return FrameMaker ? FileType.STaggerFAncillaryRtf : FileType.STaggerIAncillaryRtf;
				}
				else
				{
					return FrameMaker ? FileType.STaggerFRtf : FileType.STaggerIRtf;
				}
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("{0}", e);
			}
			return FileType.Unknown;
		}
		/// <summary>
		/// Returns the line holding the marker, or the last line read when no marker was found.
		/// </summary>
		static string CheckSTaggerRtfForI(ref StreamReader sr, ref bool FrameMaker, ref bool Interleaf)
		{
			int i = 0;
			string startLine = "";

			for (; sr.Peek() > -1 || (i < 1000 && FrameMaker == false && Interleaf == false);
				 i++)
			{
				startLine = sr.ReadLine();

				if (startLine != null && startLine.IndexOf(@"<stf """, 0) >= 0)
				{
					if (startLine.IndexOf(@"<stf ""F") >= 0)
					{
						FrameMaker = true;
						return startLine;
					}
					if (startLine.IndexOf(@"<stf ""I") >= 0)
					{
						Interleaf = true;
						return startLine;
					}
				}
			}
			return startLine;
		}
		// checks if file is an RTF dump including the dumping application's
		// ancillary file
		static bool CheckSTaggerRtfAncillary(StreamReader sr)
		{
			string startLine = "";

			for (int i = 0; sr.Peek() > -1 || i < 300; i++)
			{
				startLine = sr.ReadLine();

				if (startLine != null && startLine.IndexOf(@"<file", 0) >= 0)
				{
					// contains some pieces of the tagged ancillary file - return true
					sr.Close();
					return true;
				}
			}
			sr.Close();
			return false;
		}

		static FileType RecognizeSTaggerTxt(StreamReader sr, string startLine)
		{
			bool FrameMaker = false;
			bool Interleaf = false;

			if (startLine.IndexOf(@"<stf ""F", 0) == 0)
			{
				FrameMaker = true;
			}
			if (startLine.IndexOf(@"<stf ""I", 0) == 0)
			{
				Interleaf = true;
			}

			if (FrameMaker || Interleaf)
			{
				// check whether ancillary file is included 
				for (int i = 1; i <= 10; i++)
				{
					string testLine = sr.ReadLine();

					if (testLine != null && testLine.IndexOf(@"<file", 0) == 0)
					{
						sr.Close();

						return FrameMaker ? FileType.STaggerFAncillaryText : FileType.STaggerIAncillaryText;
					}
				}
				sr.Close();
				return FrameMaker ? FileType.STaggerFText : FileType.STaggerIText;
			}

			return FileType.Unknown;
		}
		static FileType RecognizeIndesignNonUniTxt(StreamReader sr, string startLine)
		{
			// check if the file header contains a reference to -WIN
			if (startLine.IndexOf("-WIN>", 0) == startLine.Length - 5)
			{
				string version = sr.ReadLine();

				if (version.IndexOf(@"<Version:", 0) == 0)
				{
					sr.Close();
					return FileType.InDesignNonUnicodeExport;
				}
			}
			return FileType.Unknown;
		}
		/// <summary>
		/// Decodes as UTF-16 little-endian, the encoding Encoding.Unicode denotes.
		/// </summary>
		static FileType RecognizeIndesignUnicodeTxt(string fileName)
		{
			Stream sfUnicode = File.OpenRead(fileName);
			StreamReader srUnicode = new StreamReader(sfUnicode, Encoding.Unicode);

			string startLine = srUnicode.ReadLine();

			//check if the file header contains a reference to UNICODE-WIN
			if (startLine.IndexOf("<UNICODE-WIN>", 0) == 0)
			{
				startLine = srUnicode.ReadLine();

				if (startLine.IndexOf(@"<Version:", 0) == 0)
				{
					srUnicode.Close();
					return FileType.InDesignUnicodeExport;
				}
			}

			srUnicode.Close();
			return FileType.Unknown;
		}

		/// <summary>
		/// The cheap tail check runs first. The full UTF-16 scan and the later ANSI scan run only
		/// when it fails.
		/// </summary>
		static bool IsMicrosoftWord(string fileName)
		{
			// check 1: ansi coding at tail of file

			if (IsMicrosoftWordHeuristic(fileName))
			{
				return true;
			}
			else
			{
				// check 2: Unicode design with flag "WordDocument" has to appear
				long positionWordDocument = ContainsMSWordUnicode(fileName);

				if (positionWordDocument > 0)
				{
					if (ContainsMsWordText(fileName, positionWordDocument))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Skips trailing zero bytes from the end and reads the 20 bytes ending at the last
		/// non-zero byte. A file too short for this, or made only of zeros, seeks before the start,
		/// throws, and yields false.
		/// </summary>
		static bool IsMicrosoftWordHeuristic(string fileName)
		{
			try
			{
				using (FileStream fs = File.OpenRead(fileName))
				{
					// go to the end of the file
					fs.Seek(-1, SeekOrigin.End);

					// -1- read byte-wise WITHOUT StreamReader
					// to get behind the WORD syndrome
					// first go to end of the file and read one by one byte
					int c = fs.ReadByte();

					// burn off all zero bytes following
					while (c == 0)
					{
						fs.Seek(-2, SeekOrigin.Current);
						c = fs.ReadByte();
					}

					// from here go back 20 byte which contain the text sought for
					fs.Seek(-20, SeekOrigin.Current);
					byte[] data = new byte[20];
					fs.Read(data, 0, 20);

					string bin2str = new ASCIIEncoding().GetString(data);

					if (bin2str.IndexOf("Word.Document", 0) >= 0
						|| bin2str.IndexOf("MSWordDoc") >= 0)
					{
						return true;
					}
				}
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("{0}", e);
			}
			return false;
		}

		static long ContainsMSWordUnicode(string fileName)
		{
			try
			{
				using (FileStream fs = File.OpenRead(fileName))
				{
					// -2- read WITH StreamReader
					StreamReader sr = new StreamReader(fs, Encoding.Unicode);

					while (sr.Peek() > -1)
					{
						// FileStream.Position reflects how far the StreamReader has buffered, so
						// the stored value is a buffer offset near the hit, not the exact line
						// start.
						long storeStreamPosition = fs.Position;
						string rd = sr.ReadLine();

						if (rd != null && rd.IndexOf("WordDocument") >= 0)
						{
							return storeStreamPosition;
						}
					}
					return -1;
				}
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("{0}", e);
			}
			return -1;
		}

		static bool ContainsMsWordText(string fileName, long Position)
		{
			try
			{
				using (FileStream fs = File.OpenRead(fileName))
				{
					StreamReader sr = new StreamReader(fs);

					// Resumes one byte before the stored offset and searches the rest of the file
					// as default-decoded text.
					fs.Seek(Position - 1, SeekOrigin.Begin);
					while (sr.Peek() > -1)
					{
						string rd = sr.ReadLine();
						if (rd != null && rd.IndexOf("Word.Document") >= 0)
						{
							return true;
						}
					}
					return false;
				}
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("{0}", e);
			}
			return false;
		}

		static FileType RecognizeWorkbenchRtf(string fileName)
		{
			// Runs the COM RTF checker on the file and trusts only its IsWbRtf flag.
			ApplicationClass rtfChecker = new ApplicationClass();

			rtfChecker.InputFilePath = fileName;
			rtfChecker.Run();

			if (rtfChecker.IsWbRtf == true)
			{
				return FileType.WorkbenchRtf;
			}

			return FileType.Unknown;
		}

		static void ResetStream(StreamReader sr)
		{
			sr.BaseStream.Seek(0, SeekOrigin.Begin);
			sr.ReadLine();
		}

		#endregion
	}
}

/// <summary>
/// Holds the extension table for the whole AppDomain; it is null until the first Sniff call.
/// </summary>
internal class SnifferState
{
	internal static Hashtable ExtensionIndex;
}
