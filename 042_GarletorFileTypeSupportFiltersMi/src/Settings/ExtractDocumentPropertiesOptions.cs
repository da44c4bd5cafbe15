/*
 * Choices for document-property extraction; None, the first member, is the default value 0.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings
{
	public enum ExtractDocumentPropertiesOptions
	{
        None,
        All,
        Summary,
        Custom
	}
}
