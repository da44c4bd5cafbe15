/*
 * Chooses the singular cannot-open message when the count is exactly 1, and the plural one
 * otherwise, zero included.
 */
namespace Garletor.TranslationStudio.Secure
{
	public static class EncryptedFileHelper
	{
		public static string GetExceptionMessage(int filesCount) => filesCount == 1 ?
				StringResources.ExceptionMessage_CannotOpenEncryptedFile : StringResources.ExceptionMessage_CannotOpenOneOrMoreEncryptedFiles;
	}
}
