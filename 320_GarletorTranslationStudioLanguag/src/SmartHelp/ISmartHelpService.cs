/*
 * Checks entitlement asynchronously and sends a question, returning a SmartHelpModel.
 */
using System.Threading.Tasks;

using Garletor.TranslationStudio.LanguageCloud.SmartHelp.Model;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp
{
    public interface ISmartHelpService
    {
        Task<bool> IsEntitledAsync();
        Task<SmartHelpModel> AskQuestionAsync(string question);
    }
}
