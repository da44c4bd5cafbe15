// Stand-in for href.Utils.EncodingTools (the EncodingTools library): reads a text file in the encoding its byte-order
// mark names, and picks the most compact encoding that can hold a text.
using System;
using System.IO;
using System.Text;

namespace href.Utils
{
	public static class EncodingTools
	{
		/// <summary>
		/// The file's text; a byte-order mark names the encoding, and without one the system's ANSI code page is used.
		/// </summary>
		public static string ReadTextFile(string path)
		{
			using (var reader = new StreamReader(path, Encoding.Default, true))
			{
				return reader.ReadToEnd();
			}
		}

		/// <summary>
		/// The first of the preferred single-byte encodings that holds every character of <paramref name="input"/>;
		/// UTF-8 when none does.
		/// </summary>
		public static Encoding GetMostEfficientEncoding(string input)
		{
			foreach (int codePage in global::EncodingTools.PreferredEncodings.SingleByteCodePages)
			{
				Encoding encoding;
				try
				{
					encoding = Encoding.GetEncoding(codePage, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
				}
				catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException)
				{
					continue;
				}
				try
				{
					encoding.GetByteCount(input ?? string.Empty);
					return Encoding.GetEncoding(codePage);
				}
				catch (EncoderFallbackException)
				{
				}
			}
			return Encoding.UTF8;
		}
	}
}
