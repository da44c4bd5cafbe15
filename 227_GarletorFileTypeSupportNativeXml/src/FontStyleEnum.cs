/*
 * Three-state style values in which Inherit keeps the surrounding setting; text position follows
 * the same pattern.
 */
namespace Garletor.FileTypeSupport.Native.Xml
{
    public enum FontStyleEnum
    {
        Inherit,
        Activate,
        Deactivate,
    }

    public enum TextPositionEnum
    {
        Inherit,
        Normal,
        Superscript,
        Subscript,
    }
}
