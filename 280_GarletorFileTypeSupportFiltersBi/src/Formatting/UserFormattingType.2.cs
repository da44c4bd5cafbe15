/*
 * Lists user character formatting options, including explicit negations such as NoBold and
 * NoUnderline alongside Bold, Italic, Underline and the rest.
 */
namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting
{
    public enum UserFormattingType
    {
        Bold,
        Italic,
        Underline,
        Subscript,
        Superscript,
        NoBold,
        NoItalic,
        NoUnderline,
        NormalPosition,
        SmallCaps,
        Caps
    }
}
