using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// What is read from the server with a server-based translation memory besides its own settings.
	/// </summary>
	[Flags]
	public enum TranslationMemoryProperties
	{
		None = 0,
		LanguageDirections = 1,
		/// <summary>The memory's field template with its fields.</summary>
		Fields = 2,
		/// <summary>The memory's language resource template with its resources.</summary>
		LanguageResources = 4,
		All = LanguageDirections | Fields | LanguageResources
	}
}
