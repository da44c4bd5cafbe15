// Stand-in for Aspose.PSD's Color: a colour as its alpha, red, green and blue values.
using System;

namespace Aspose.PSD
{
    public struct Color : IEquatable<Color>
    {
        private readonly int _argb;

        private Color(int argb)
        {
            _argb = argb;
        }

        public static Color FromArgb(int argb)
        {
            return new Color(argb);
        }

        public int ToArgb()
        {
            return _argb;
        }

        public bool Equals(Color other)
        {
            return _argb == other._argb;
        }

        public override bool Equals(object obj)
        {
            return obj is Color other && Equals(other);
        }

        public override int GetHashCode()
        {
            return _argb;
        }

        public static bool operator ==(Color left, Color right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Color left, Color right)
        {
            return !left.Equals(right);
        }
    }
}
