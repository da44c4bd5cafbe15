/*
 * Selects a field's main name or its additional name.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field
{
    internal enum FieldNames
    {
        MainName,
        AdditionalName
    }
}
