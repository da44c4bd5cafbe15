/*
 * Names three BIDI attribute kinds, visible only inside this assembly.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    enum BIDIAttributeType
    {
        Justification,
        ParagraphJustification,
        Composer
    }
}
