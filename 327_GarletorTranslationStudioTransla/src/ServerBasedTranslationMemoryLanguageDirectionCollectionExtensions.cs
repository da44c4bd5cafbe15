using System;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// Finds a server memory's language direction by the names of its languages, as the open server memory wizard's
	/// pages look it up.
	/// </summary>
	internal static class ServerBasedTranslationMemoryLanguageDirectionCollectionExtensions
	{
		/// <summary>The direction from and to the languages named (as "en-US"), else null.</summary>
		public static ServerBasedTranslationMemoryLanguageDirection GetLanguageDirection(this ServerBasedTranslationMemoryLanguageDirectionCollection languageDirections,
			string sourceCultureName, string targetCultureName)
		{
			return languageDirections.FirstOrDefault(d =>
				string.Equals(d.Entity.SourceCultureName, sourceCultureName, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(d.Entity.TargetCultureName, targetCultureName, StringComparison.OrdinalIgnoreCase));
		}
	}
}
