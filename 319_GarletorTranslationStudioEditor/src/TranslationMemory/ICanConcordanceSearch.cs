/*
 * Reports whether an object supports concordance search.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory;

public interface ICanConcordanceSearch
{
		bool CanConcordanceSearch { get; }
}
