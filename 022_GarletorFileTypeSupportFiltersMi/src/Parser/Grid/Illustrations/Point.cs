/*
 * Immutable coordinate pair of two long values, compared and hashed by value.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal struct Point
    {
        private readonly long _x;
        private readonly long _y;

        public long X => _x;

        public long Y => _y;

        public Point(long x, long y)
        {
            _x = x;
            _y = y;
        }

        public bool Equals(Point other)
        {
            return _x == other._x && _y == other._y;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is Point && Equals((Point) obj);
        }

        public override int GetHashCode()
        {
            // The 397 factor makes swapped coordinates hash apart: (2, 3) gives 2*397 ^ 3 = 793
            // and (3, 2) gives 1191 ^ 2 = 1189.
            return (_x.GetHashCode() *397) ^ _y.GetHashCode();
        }

        /// <summary>
        /// The operators reuse Equals, so two separate instances of (5, 7) compare equal with ==.
        /// </summary>
        public static bool operator ==(Point left, Point right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Point left, Point right)
        {
            return !left.Equals(right);
        }
    }
}
