using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	internal static class EditorTranslationResultsExtensions
	{
		/// <summary>
		/// Whether the results hold any match for their segment; false for no results.
		/// </summary>
		public static bool DoActiveTranslationResultsExist(this IEditorTranslationResults results)
		{
			return results?.LookupResults != null && results.LookupResults.Count > 0;
		}
	}
}
