/*
 * Opens a scheduled task in Language Cloud; CanOpenInLanguageCloud reports availability.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Tasks
{
    public interface IOpenTaskInLanguageCloudCommand
    {
        bool CanOpenInLanguageCloud { get; }
        void Open(IScheduledTask task);
    }
}
