/*
 * Five options; DontExtract, declared first, is zero and so the enum's default value.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Settings
{
	public enum ExtractDocumentPropertiesOptions
	{
		DontExtract,
		ExtractAll,
		ExtractSummary,
		ExtractContents,
		ExtractCustom
	}
}
