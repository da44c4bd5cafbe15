using System.Collections.Generic;
using System.Threading.Tasks;
using OpenAI.Provider.API.Models;

namespace OpenAI.Provider.API.Interfaces
{
    /// <summary>
    /// Sends translation requests to the AI service of a connection.
    /// </summary>
    public interface IAIProvider
    {
        ModelConnection Connection { get; set; }

        Task<List<OpenAIModel>> GetModelsAsync();

        Task<ITranslationResponse> GetTranslationResponse(ITranslationContext context);

        Task<BaseResponse> TestConfiguration();
    }
}
