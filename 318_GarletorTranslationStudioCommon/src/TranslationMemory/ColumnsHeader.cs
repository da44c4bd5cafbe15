/*
 * Internal enum that names the columns of a translation memory list.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    internal enum ColumnsHeader
    {
        IsSelected,
        Name,
        Languages,
        Enabled,
        Lookup,
        Penalty,
        Concordance,
        Update
    }
}
