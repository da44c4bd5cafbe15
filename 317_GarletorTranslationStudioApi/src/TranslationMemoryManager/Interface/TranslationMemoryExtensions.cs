/*
 * Totals a memory's units by adding up the count reported by each of its language directions.
 */
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Interface
{
	public static class TranslationMemoryExtensions
	{
		/// <summary>The units of all the memory's language directions.</summary>
		public static int GetTranslationUnitCount(this ITranslationMemory translationMemory)
		{
			// A memory with no language directions gives 0; directions holding 300 and 200 units
			// give 500.
			return translationMemory.LanguageDirections.Sum(languageDirection => languageDirection.GetTranslationUnitCount());
		}
	}
}
