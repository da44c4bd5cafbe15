/*
 * An exception whose message comes from EncryptedFileHelper, worded singular or plural by the
 * given file count.
 */
using System;

namespace Garletor.TranslationStudio.Secure.Exceptions
{
	public class InvalidUseOfEncryptedFileException : Exception
	{
		public InvalidUseOfEncryptedFileException(int fileCount) : base(EncryptedFileHelper.GetExceptionMessage(fileCount))
		{
		}
	}
}
