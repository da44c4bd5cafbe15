/*
 * Holds the project involved in a selection change; unlike the other payloads, its property can be
 * reassigned.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public class SelectedProjectChangedEvent
    {
        public SelectedProjectChangedEvent(IProject selectedProject)
        {
            SelectedProject = selectedProject;
        }

        public IProject SelectedProject { get; set; }
    }
}
