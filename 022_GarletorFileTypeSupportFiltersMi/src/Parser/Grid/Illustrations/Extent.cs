/*
 * Immutable two-dimensional size whose instances are compared and hashed by value rather than by
 * identity.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    /// <summary>
    /// Size in English Metric Units (1 EMU = 1/914400 Inch or 1/360000 centimeter)
    /// </summary>
    internal struct Extent
    {
        private readonly long _length;
        private readonly long _width;

        public long Length => _length;

        public long Width => _width;

        public Extent(long length, long width) : this()
        {
            _length = length;
            _width = width;
        }

        public bool Equals(Extent other)
        {
            return _length == other._length && _width == other._width;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Only a boxed Extent can be equal; any other type gives false.
            return obj is Extent && Equals((Extent) obj);
        }

        public override int GetHashCode()
        {
            // Multiplying the length hash by 397 before the XOR keeps swapped values apart: length
            // 2 and width 3 give 2*397 ^ 3 = 793, while length 3 and width 2 give 1191 ^ 2 = 1189.
            return (_length.GetHashCode() *397) ^ _width.GetHashCode();
        }

        /// <summary>
        /// Both operators go through Equals, so == and != always agree with value equality.
        /// </summary>
        public static bool operator ==(Extent left, Extent right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Extent left, Extent right)
        {
            return !left.Equals(right);
        }
    }
}
