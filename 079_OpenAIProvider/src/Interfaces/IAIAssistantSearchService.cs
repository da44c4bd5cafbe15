/*
 * Contract for running one AI assistant search. OpenAICompanion forwards its requests here and
 * applies newest-wins handling to the result.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;
using System.Threading.Tasks;

namespace OpenAI.Provider.Interfaces
{
    public interface IAIAssistantSearchService
    {
        Task<AISearchResult> SearchAsync(AISearchParams searchParams);
    }
}
