using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Thrown when a file to import is of a kind the importer cannot read (such as a translation memory of an
	/// older version, or a document where only TMX files are read).
	/// </summary>
	public class OneOrMoreFilesNotSupportedException : NotSupportedException
	{
		public OneOrMoreFilesNotSupportedException(string message)
			: base(message)
		{
		}
	}
}
