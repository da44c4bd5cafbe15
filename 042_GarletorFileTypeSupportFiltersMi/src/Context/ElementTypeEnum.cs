/*
 * Element kinds: none, field, shape or content control.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal enum ElementTypeEnum
    {
        None,
        Field,
        Shape,
        ContentControl
    }
}
