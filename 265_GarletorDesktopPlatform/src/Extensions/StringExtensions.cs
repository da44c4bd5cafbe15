/*
 * String helpers: StripLeft drops the first length characters, and ToStream writes text into a
 * rewound MemoryStream.
 */
using System;
using System.IO;

namespace Garletor.Desktop.Platform.Extensions
{
    public static class StringExtensions
	{
		public static string StripLeft(this string value, int length)
		{
			// Null or too-short input yields empty; e.g. "abc" with 3 gives "", with 2 gives "c".
			if ((value == null) || (value.Length < length))
				return String.Empty;

			return value.Substring(length, value.Length - length);
		}

        public static Stream ToStream(this string value)
		{
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            writer.Write(value);
            writer.Flush();
            // Rewinding lets the caller read from the start; the writer is left undisposed so the
            // stream stays open.
            stream.Position = 0;
            return stream;
        }
    }
}
