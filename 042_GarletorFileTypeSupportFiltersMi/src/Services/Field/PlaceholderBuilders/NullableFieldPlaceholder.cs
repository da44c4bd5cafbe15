/*
 * A field creator whose CreateFieldPlaceholder does nothing, so no placeholder is produced.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    internal class NullableFieldPlaceholder : IFieldCreator
    {
        public void CreateFieldPlaceholder()
        {
        }
    }
}
