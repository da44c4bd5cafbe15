/*
 * Decides whether a file on disk is a supported subtitle file and records its encoding and
 * timecode format as metadata. Sniff first builds an encoding hint, either from the suggested
 * codepage or from the source language's default ANSI codepage. FileEncoding.Detect then yields
 * the encoding, newline and BOM flag. Support is decided last, by extension followed by a content
 * check: a WEBVTT header for .vtt, a timestamp pair for .srt, a SubViewer timestamp line for .sbv
 * and .sub, or a TTML root element for .ttml, .dfxp and .xml.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Sniffer
{
	internal class SubtitlesSniffer : INativeFileSniffer
	{
	    public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, Core.Settings.ISettingsGroup settingsGroup)
		{
			var result = new SniffInfo();

			// A missing file returns at once as unsupported, without any metadata.
			if (!File.Exists(nativeFilePath))
			{
				result.IsSupported = false;
				return result;
			}

			var encoding = GetSuggestedEncoding(suggestedSourceLanguage, suggestedCodepage);
			result.DetectedEncoding = FileEncoding.Detect(nativeFilePath, encoding, out var newline, out var hasUtf8Bom);
			// Falls back to "\r\n" when detection reports no newline.
			result.SetMetaData(CommonConstants.LineBreakTypeMetadataKey, newline ?? "\r\n");
			result.SetMetaData(CommonConstants.HasUtf8BomMetadataKey, hasUtf8Bom.ToString());
			// Fixed timecode layout, for example 00:01:02.345: " --> " between the start and end
			// times, ":" between fields, "." before three fractional digits.
			result.SetMetaData("TimeCodeSeparator", " --> ");
			result.SetMetaData("TimeCodeFormatDigitSeparator", ":");
			result.SetMetaData("TimeCodeFormatFractionalSeparator", ".");
			result.SetMetaData("TimeCodeFormatFractionalDigits", "3");

			// The metadata above is set whether or not the file ends up supported.
			result.IsSupported = IsFileSupported(nativeFilePath);
			return result;
		}

		private Encoding GetSuggestedEncoding(Language suggestedSourceLanguage, Codepage suggestedCodepage)
		{
			// An explicit codepage takes priority over the language.
			if (suggestedCodepage != null)
			{
				return suggestedCodepage.Encoding;
			}

			if (suggestedSourceLanguage?.CultureInfo != null)
			{
				var suggestedCodePage = FileEncoding.GetDefaultAnsiCodepage(suggestedSourceLanguage.CultureInfo);
				// A result of 0 is skipped, and no encoding is derived from the language.
				if (suggestedCodePage != 0)
				{
					return Encoding.GetEncoding(suggestedCodePage);
				}
			}

			return null;
		}

		private bool IsFileSupported(string filePath)
		{
			// Lower-casing makes ".SRT" match ".srt"; any extension not listed returns false.
			var extension = Path.GetExtension(filePath)?.ToLower(CultureInfo.InvariantCulture);
			switch (extension)
			{
				case ".vtt":
					return LooksLikeAVttFile(filePath);

				case ".srt":
					return LooksLikeASubRipFile(filePath);
				case ".sbv":
				case ".sub":
					return LooksLikeASubViewerFile(filePath);

				case ".ttml":
				case ".dfxp":
				case ".xml":
					return LooksLikeATtmlFile(filePath);

				default:
                    return false;
			}
		}

		private bool LooksLikeAVttFile(string filePath)
		{
			// The file is read with StreamReader's default decoding, not with the encoding
			// detected in Sniff.
			using(var reader = new StreamReader(filePath))
			{
				string firstLine = reader.ReadLine();
				// Only the first space-delimited token is compared, so "WEBVTT - Title" passes but
				// "WEBVTTX" does not. An empty file gives a null line and returns false.
				string firstWords = firstLine?.Split(' ').FirstOrDefault();
				return "WEBVTT" == firstWords;
			}
		}

		private bool LooksLikeASubRipFile(string filePath)
		{
			// Matches hh:mm:ss,mmm with a comma before the milliseconds.
			Regex timeStampPairRegex = new Regex(@"\d\d:\d\d:\d\d,\d\d\d");
			using (StreamReader reader = new StreamReader(filePath))
			{
				// Only the first ten lines are read, and blank lines count toward the ten; past
				// the end ReadLine returns null, which is skipped.
				for (int i = 0; i < 10; i++)
				{
					var line = reader.ReadLine();
					if (string.IsNullOrEmpty(line))
					{
						continue;
					}
					var stampCount = timeStampPairRegex.Matches(line).Count;
					// Requires exactly two stamps, as in "00:00:01,000 --> 00:00:04,000"; a line
					// with one or three stamps does not count.
					if (stampCount == 2)
					{
						return true;
					}
				}
			}
			return false;
		}

		private bool LooksLikeASubViewerFile(string filePath)
		{
			Regex timeStampPair = new Regex(SubViewerConstants.TimeStampPairRegex);
			using (StreamReader reader = new StreamReader(filePath))
			{
				// Reads at most 100 lines, and the first line matching
				// SubViewerConstants.TimeStampPairRegex is enough.
				for (int i = 0; i < 100; i++)
				{
					var line = reader.ReadLine();
					if (string.IsNullOrEmpty(line))
					{
						continue;
					}
					var match = timeStampPair.Match(line);
					if (match.Success)
					{
						return true;
					}
				}
			}
			return false;
		}

		private bool LooksLikeATtmlFile(string filePath)
		{
			try
			{
				var xmlDoc = new XmlDocument();
				// Loads the whole document; any load or parse failure lands in the catch and
				// returns false.
				xmlDoc.Load(filePath);
				var root = xmlDoc.DocumentElement;
				// The root must have local name "tt", and its namespace must be exactly the TTML
				// namespace; a "tt" root in another namespace returns false.
				if (root != null && root.LocalName == "tt" )
				{
					return root.NamespaceURI == "http://www.w3.org/ns/ttml";
				}
			}
			catch (Exception)
			{
				return false;
			}

			return false;
		}
	}
}
