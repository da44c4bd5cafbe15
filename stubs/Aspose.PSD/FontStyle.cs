// Stand-in for Aspose.PSD's FontStyle: the style of a font.
using System;

namespace Aspose.PSD
{
    [Flags]
    public enum FontStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }
}
