// Opaque native types of the editor engine (C++/CLI): the engine itself is not in the source, so these are
// declared only so that 276's own code, which passes them around by pointer, compiles.
// The engine's painting layer: paint contexts, points, rectangles, inline marks and font properties.
namespace TMFC
{
    public struct CT_PaintContext { }
    public struct CT_Point { }
    public struct CT_Rect { }
    public struct InlineMark { }
    public struct InlineMarkRectOutline { }

    /// <summary>
    /// The font properties of a run of text, as FormattingConverter fills them from formatting items: the flags
    /// are one byte each, the size is in points and the colour is packed 0x00BBGGRR.
    /// </summary>
    public unsafe struct CT_FontProperties
    {
        public bool b_Bold;
        public bool b_Italics;
        public bool b_Underline;
        public bool b_Strikethrough;
        public byte b_Superscript;
        public byte b_Subscript;
        public byte b_RightToLeft;
        public byte b_LeftToRight;
        public uint n_FontSize;
        public uint n_ForeColor;
        /// <summary>
        /// The face name, at most 31 characters and a terminating zero (LF_FACESIZE).
        /// </summary>
        public fixed char sz_FaceName[32];
    }
}
