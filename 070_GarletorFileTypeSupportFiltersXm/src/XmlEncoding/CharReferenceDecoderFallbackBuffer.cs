/*
 * Serves the decoder one character at a time from a reference string. Fallback builds the string,
 * GetNextChar reads it forward, MovePrevious steps back, and Reset clears it.
 */
using System.Globalization;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding
{
	/// <summary>
	/// Gives "&amp;#xHH;" for each byte that could not be decoded, one character at a time.
	/// </summary>
	public class CharReferenceDecoderFallbackBuffer : DecoderFallbackBuffer
	{
		private string _reference = string.Empty;
		private int _position;

		public override int Remaining => _reference.Length - _position;

		public override bool Fallback(byte[] bytesUnknown, int index)
		{
			var builder = new StringBuilder();
			foreach (var unknown in bytesUnknown)
			{
				// Each byte gives two uppercase hex digits. For example, bytes 0x9F and 0x01 give
				// "&#x9F;&#x01;", which is 12 characters.
				builder.Append("&#x").Append(unknown.ToString("X2", CultureInfo.InvariantCulture)).Append(';');
			}
			_reference = builder.ToString();
			_position = 0;
			return true;
		}

		public override char GetNextChar()
		{
			// Past the end it returns '\0', which tells the decoder the buffer is empty.
			return _position < _reference.Length ? _reference[_position++] : '\0';
		}

		public override bool MovePrevious()
		{
			if (_position == 0)
			{
				return false;
			}
			_position--;
			return true;
		}

		public override void Reset()
		{
			_reference = string.Empty;
			_position = 0;
		}
	}
}
