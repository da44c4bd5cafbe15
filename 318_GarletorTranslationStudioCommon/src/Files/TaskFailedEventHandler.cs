/*
 * Signature for reporting a failed automatic task, passing the task itself.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
    public delegate void TaskFailedEventHandler(IAutomaticTask task);
}
