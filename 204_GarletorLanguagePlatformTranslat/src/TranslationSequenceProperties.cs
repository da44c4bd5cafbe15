using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Defines which server side collections or properties to load for TMTranslationSequence objects
	/// obtained from the server.
	/// </summary>
	[Flags]
	public enum TranslationSequenceProperties
	{
		/// <summary>
		/// No server side collections.
		/// </summary>
		None = 0,

		/// <summary>
		/// Includes all the entries.
		/// </summary>
		Items = 0x01,
		
		/// <summary>
		/// All collections.
		/// </summary>
		All = 0x01
	}
}
