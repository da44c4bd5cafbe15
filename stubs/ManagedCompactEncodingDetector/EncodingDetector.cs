// Stand-in for ManagedCompactEncodingDetector.EncodingDetector (a wrapper of a compact text encoding detector): guesses
// the encoding of text without a byte-order mark, handing on to the UTF.Unknown charset detector.
using System;
using System.IO;
using System.Text;
using UtfUnknown;

namespace ManagedCompactEncodingDetector
{
	public class EncodingDetector
	{
		/// <summary>
		/// The likeliest encoding of the stream's bytes, read from its current position; null when no guess can be made.
		/// </summary>
		public Encoding Detect(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(nameof(stream));
			}
			var result = CharsetDetector.DetectFromStream(stream);
			return result.Detected?.Encoding;
		}

		public Encoding Detect(byte[] bytes)
		{
			if (bytes == null)
			{
				throw new ArgumentNullException(nameof(bytes));
			}
			return CharsetDetector.DetectFromBytes(bytes).Detected?.Encoding;
		}
	}
}
