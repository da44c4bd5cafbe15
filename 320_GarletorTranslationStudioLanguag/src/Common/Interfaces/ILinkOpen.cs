/*
 * Starts listening for link-open requests for one project id, and stops listening.
 */
using Garletor.TranslationStudio.LanguageCloud.Events;

namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface ILinkOpen
    {
        void UnsubscribeFromLinkOpen();

        void SubscribeToLinkOpen(string projectId);
    }
}
