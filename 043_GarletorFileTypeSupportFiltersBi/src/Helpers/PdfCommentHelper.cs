/*
 * Recognises marker text that matches one of the PDF-comment regex patterns held in MifConstants,
 * and reads or replaces the span captured by each pattern's named group "comment". Patterns are
 * tried in list order with Singleline, so '.' also spans line breaks, and the first one that
 * matches decides the result. ExtractCommentText and ReplaceCommentText throw
 * FileTypeSupportException when no pattern matches, so callers check IsPdfComment or
 * HasPdfCommentFormat first.
 */
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Helpers
{
	internal static class PdfCommentHelper
	{
		//FM_PDF_Comment: Comment  4_3_2017'<0x0A>42\x95.01 And 42\x95.02 are parallel statements we do not need 42\x95.02 here<0x0A>'
		public static bool IsPdfComment(string markerType, string text)
		{
			// The type test runs first, so the regexes only run for markers of type "3"; text that
			// fails HasPdfCommentFormat can still qualify through IsEmptyStickyNote.
			return markerType == "3" && (HasPdfCommentFormat(text) || IsEmptyStickyNote(text));
		}

		public static bool HasPdfCommentFormat(this string text)
		{
			foreach (var pattern in MifConstants.Markers.PdfComment.Patterns)
			{
				if (Regex.IsMatch(text, pattern, RegexOptions.Singleline))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// <!-- <Marker <MType 3> <MText <Type> <Author>> -->
		/// </summary>
		public static bool IsEmptyStickyNote(string text)
		{
			// Needs the literal sticky-note prefix followed by two whitespace-separated runs, and
			// rejects text that also matches the first entry of Patterns, so it never overlaps
			// that pattern.
			return Regex.IsMatch(text, @"^FM_PDF_Comment: \sSticky Note\s\s(.+?)\s(.+?)$", RegexOptions.Singleline) && !Regex.IsMatch(text, (MifConstants.Markers.PdfComment.Patterns)[0], RegexOptions.Singleline);
		}

		public static string ExtractCommentText(string pdfComment)
		{
			foreach (var pattern in MifConstants.Markers.PdfComment.Patterns)
			{
				if (Regex.IsMatch(pdfComment, pattern, RegexOptions.Singleline))
				{
					// Match repeats the IsMatch scan; if a pattern lacked a "comment" group,
					// Groups returns an unsuccessful group whose Value is an empty string.
					var result = Regex.Match(pdfComment, pattern, RegexOptions.Singleline);
					return result.Groups["comment"].Value;
				}
			}

			throw new FileTypeSupportException("Input text is not a PDF comment.");
		}

		public static string ReplaceCommentText(string pdfComment, string newCommentText)
		{
			foreach (var pattern in MifConstants.Markers.PdfComment.Patterns)
			{
				if (Regex.IsMatch(pdfComment, pattern, RegexOptions.Singleline))
				{
					var result = Regex.Match(pdfComment, pattern, RegexOptions.Singleline);
					var commentTextGroup = result.Groups["comment"];

					// Text around the group is kept verbatim and only the comment span changes;
					// e.g. with the group at Index 10 and Length 5, characters 0–9 and everything
					// from 15 onward surround newCommentText.
					var start = pdfComment.Substring(0, commentTextGroup.Index);
					var end = pdfComment.Substring(commentTextGroup.Index + commentTextGroup.Length);
					return start + newCommentText + end;
				}
			}

			throw new FileTypeSupportException("Input text is not a PDF comment.");
		}
	}
}
