/*
 * Reads and rewrites the charset declared in a PO header and chooses the encodings used to read
 * and write PO files. The header helpers share one regular expression whose second group is the
 * charset name, which ends before a literal backslash-n escape or a double quote. The encoding
 * choosers fall back step by step: the detected or selected encoding first, then the file's
 * original encoding or the filter default, then UTF-8.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.PO.Constans;
using Garletor.FileTypeSupport.Filters.PO.Helpers;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PO.Services
{
	public static class EncodingHelper
    {
        private static readonly string encodingRegex = "(charset=)(.*?)(?=\\\\n|\")";

        public static bool IsEncodingLine(string line)
		{
		    // The opening double quote is part of the prefix because PO header entries are quoted
		    // strings, and the comparison is case-sensitive.
		    return line.StartsWith("\"Content-Type:", StringComparison.Ordinal);
		}

		public static bool LineContainsEncoding(string line, out string headerEncoding)
		{
			headerEncoding = null;
			var match = Regex.Match(line, encodingRegex, RegexOptions.IgnoreCase);

			if (match.Success)
			{
                headerEncoding = match.Groups[2].Value;
			    return true;
			}

			return false;
		}

		public static string ReplaceEncoding(string headerData, string targetEncoding)
		{
			string encoding;

		    // Returns the header unchanged when it declares no charset, when targetEncoding is
		    // null, or when the names already match ignoring case. Example: charset=ISO-8859-1
		    // followed by \n with target "UTF-8" becomes charset=UTF-8 followed by \n, and ${1}
		    // keeps the "charset=" group.
		    if (LineContainsEncoding(headerData, out encoding) && targetEncoding != null)
		    {
		        var same = encoding.Equals(targetEncoding, StringComparison.OrdinalIgnoreCase);
		        if (!same)
		        {
		            var targetString = "${1}" + targetEncoding;
		            return Regex.Replace(headerData, encodingRegex, targetString);
		        }
		    }

		    return headerData;
		}

	    public static Encoding GetSourceEncoding(IFileProperties fileProperties)
		{
			var sourceEncoding = EncodingConstants.DefaultEncoding;
			var encodings = fileProperties.FileConversionProperties.FileSnifferInfo.DetectedEncoding;

			if (encodings == null)
			{
				return sourceEncoding;
			}

			// Only the first detected encoding is considered; an invalid or unsupported one falls
			// back to the default rather than trying the others.
			var detectedEncoding = encodings.First;
			if (!detectedEncoding.IsValidAndSupported())
			{
				return sourceEncoding;
			}

			sourceEncoding = detectedEncoding.Encoding;
			return sourceEncoding;
		}

		public static Encoding GetTargetEncoding(INativeOutputFileProperties outputFileProperties, IPersistentFileConversionProperties fileProperties)
		{
            Encoding encoding;

		    var selectedCodepage = outputFileProperties.Encoding;

		    if (selectedCodepage.IsValidAndSupported())
		    {
		        encoding = selectedCodepage.Encoding;
		    }
		    else
		    {
		        encoding = DetermineTargetEncoding(fileProperties);

		        // The fallback is written into the output properties only when they hold no
		        // encoding, so later readers of those properties see the encoding chosen here.
		        if (outputFileProperties.Encoding.Encoding == null)
		        {
		            outputFileProperties.Encoding.Encoding = encoding;
		        }
		    }

		    return encoding;
		}

	    public static Encoding DetermineTargetEncoding(IPersistentFileConversionProperties fileProperties)
	    {
			var targetEncoding = fileProperties.OriginalEncoding;
			return targetEncoding.IsValidAndSupported()
                ? targetEncoding.Encoding
                : Encoding.UTF8;
		}

        public static Encoding GetSupportedEncoding(string encodingName)
        {
            if (string.IsNullOrEmpty(encodingName))
            {
                return null;
            }
            // Unknown names make Encoding.GetEncoding throw ArgumentException, which is turned
            // into a null result just like a null or empty name.
            try
            {
                return Encoding.GetEncoding(encodingName);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
