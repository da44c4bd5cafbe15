using System;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// A memory's storage can't be reached: its file is not there (<see cref="ErrorCode.StorageDataFileNotFound"/>).
	/// </summary>
	[Serializable]
	public class StorageException : LanguagePlatformException
	{
		public StorageException(ErrorCode errorCode, string data)
			: base(errorCode, data)
		{
		}
	}
}
