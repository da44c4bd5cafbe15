/*
 * Internal contract for objects that expose an automatic collaborative task.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Tasks
{
    internal interface IAutomaticCollaborativeTaskAware
    {
        IAutomaticCollaborativeTask Task { get; }
    }
}
