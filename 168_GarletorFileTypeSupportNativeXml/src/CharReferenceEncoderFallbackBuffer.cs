/*
 * Replaces each character the encoder cannot represent with an XML hexadecimal character
 * reference: either Fallback overload builds the reference string, and the encoder then drains it
 * one char at a time through GetNextChar, while Remaining and MovePrevious track the read
 * position.
 */
using System.Globalization;
using System.Text;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// Writes a character the target encoding cannot hold as a numeric character reference
    /// ("&amp;#x2603;"), so XML output keeps the character in any encoding.
    /// </summary>
    class CharReferenceEncoderFallbackBuffer : EncoderFallbackBuffer
    {
        private string _replacement = string.Empty;
        private int _position;

        public override bool Fallback(char charUnknown, int index)
        {
            return SetReplacement(charUnknown);
        }

        public override bool Fallback(char charUnknownHigh, char charUnknownLow, int index)
        {
            // A surrogate pair is first combined into one code point, so it yields a single
            // reference for the whole character.
            return SetReplacement(char.ConvertToUtf32(charUnknownHigh, charUnknownLow));
        }

        private bool SetReplacement(int codePoint)
        {
            // ToString("X") gives upper-case hex without leading zeros: 0x2603 becomes "&#x2603;",
            // and the pair D83D/DE00 combines to 0x1F600, giving "&#x1F600;".
            _replacement = "&#x" + codePoint.ToString("X", CultureInfo.InvariantCulture) + ";";
            _position = 0;
            return true;
        }

        public override char GetNextChar()
        {
            // Returns '\0' once the reference is used up, which tells the encoder there is nothing
            // left.
            return _position < _replacement.Length ? _replacement[_position++] : '\0';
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

        public override int Remaining
        {
            get { return _replacement.Length - _position; }
        }

        public override void Reset()
        {
            _replacement = string.Empty;
            _position = 0;
        }
    }
}
