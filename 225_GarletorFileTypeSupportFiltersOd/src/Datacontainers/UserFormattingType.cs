/*
 * Formatting settings for text, including No and Normal members that state the absence of a
 * setting.
 */
namespace Garletor.FileTypeSupport.Filters.Odf.Datacontainers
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
    NormalCase,
    UpperCase,
    LowerCase,
    SmallCaps,
    Capitalization,
    YellowBackgroundColor,
  }
}
