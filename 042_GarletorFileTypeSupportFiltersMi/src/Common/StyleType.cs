/*
 * Distinguishes character styles from paragraph styles.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common
{
	public enum StyleType
	{
		Character,

		Paragraph
	}
}
