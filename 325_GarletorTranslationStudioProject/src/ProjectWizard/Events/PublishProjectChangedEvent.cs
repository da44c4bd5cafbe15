/*
 * Immutable message carrying a publish-project flag, set only through its constructor.
 */
namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.Events
{
    public class PublishProjectChangedEvent
    {
        public bool PublishProject { get; }

        public PublishProjectChangedEvent(bool publishProject)
        {
            this.PublishProject = publishProject;
        }
    }
}
