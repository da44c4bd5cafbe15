using System.Globalization;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding
{
	/// <summary>
	/// Gives the character reference of the character that fell back, one character at a time.
	/// </summary>
	public class CharReferenceEncoderFallbackBuffer : EncoderFallbackBuffer
	{
		private string _reference = string.Empty;
		private int _position;

		public override int Remaining => _reference.Length - _position;

		public override bool Fallback(char charUnknown, int index)
		{
			return SetReference(charUnknown);
		}

		public override bool Fallback(char charUnknownHigh, char charUnknownLow, int index)
		{
			return SetReference(char.ConvertToUtf32(charUnknownHigh, charUnknownLow));
		}

		public override char GetNextChar()
		{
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

		private bool SetReference(int codePoint)
		{
			_reference = "&#x" + codePoint.ToString("X", CultureInfo.InvariantCulture) + ";";
			_position = 0;
			return true;
		}
	}
}
