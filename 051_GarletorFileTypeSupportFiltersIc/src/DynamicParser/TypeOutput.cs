/*
 * Kinds of output unit: text, inline tag, structure tag, start or end formatting tag, and context
 * info.
 */
namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    enum TypeOutput
    {
        Text,
        InLineTag,
        StructureTag,
        StartFormattingTag,
        EndFormattingTag,
        ContextInfo
    }
}
