/*
 * Declares one field-placeholder step that takes no arguments, so any input must come from the
 * implementer's own state.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    internal interface IFieldCreator
	{
        void CreateFieldPlaceholder();
    }
}
