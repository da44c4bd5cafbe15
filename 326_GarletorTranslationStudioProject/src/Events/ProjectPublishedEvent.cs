/*
 * Wraps one project in a read-only event object, set once through the constructor.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Events
{
    public class ProjectPublishedEvent
    {
        public IProject Project { get; }

        public ProjectPublishedEvent(IProject project)
        {
            Project = project;
        }
    }
}
