/*
 * Case conversions that can be applied to text.
 */
namespace Garletor.TranslationStudio.Common.Editing
{
    public enum TextCase
    {
        Lowercase,
        Uppercase,
        Title,
        Togglecase
    }
}
