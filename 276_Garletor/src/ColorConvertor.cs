/*
 * Converts between Color and a packed integer with red in the lowest byte, green next, then blue.
 */
using System;
using System.Drawing;

class ColorConvertor
{
    static public UInt32 Convert(Color color)
    {
        UInt32 R = color.R;
        UInt32 G = color.G;
        UInt32 B = color.B;
        return R + (G * 256) + (B * 256 * 256);
    }

    static public Color Convert(UInt32 n_color)
    {
        return ColorTranslator.FromWin32((int)n_color);
    }
}
