using System;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// An internal fault of the translation memory implementation.
	/// </summary>
	[Serializable]
	public class TranslationMemoryException : Exception
	{
		public TranslationMemoryException(string message)
			: base(message)
		{
		}

		public TranslationMemoryException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
