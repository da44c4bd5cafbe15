/*
 * Wraps another Encoding and passes each overridden count, encode and decode call straight to it,
 * so the bytes and characters produced match the inner encoding. WebName is the only overridden
 * member that changes a result: it returns the inner name lowercased with the invariant culture.
 */
using System.Globalization;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Common
{
    internal class EncodingDecoratorForLowerCaseName : Encoding
    {
        private readonly Encoding _inner;

        public EncodingDecoratorForLowerCaseName(Encoding inner)
        {
            _inner = inner;
        }

        /// <summary>
        /// Example: an inner WebName of "ISO-8859-1" is reported as "iso-8859-1".
        /// </summary>
        public override string WebName => _inner.WebName.ToLower(CultureInfo.InvariantCulture);

        public override int GetByteCount(char[] chars, int index, int count)
        {
            return _inner.GetByteCount(chars, index, count);
        }

        public override int GetBytes(char[] chars, int charIndex, int charCount,
            byte[] bytes, int byteIndex)
        {
            return _inner.GetBytes(chars, charIndex, charCount, bytes, byteIndex);
        }

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return _inner.GetCharCount(bytes, index, count);
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount,
            char[] chars, int charIndex)
        {
            return _inner.GetChars(bytes, byteIndex, byteCount, chars, charIndex);
        }

        public override int GetMaxByteCount(int charCount)
        {
            return _inner.GetMaxByteCount(charCount);
        }

        public override int GetMaxCharCount(int byteCount)
        {
            return _inner.GetMaxCharCount(byteCount);
        }

        /// <summary>
        /// Clones the inner encoding and wraps the copy, so the clone also reports a lowercase
        /// WebName.
        /// </summary>
        public override object Clone()
        {
            return new EncodingDecoratorForLowerCaseName((Encoding)_inner.Clone());
        }
    }
}
