/*
 * Returns true only when the project already has a publish operation whose status is NotStarted; a
 * project with no publish operation returns false.
 */
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Specification
{
    public class InitiatePublishProjectOpertionSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            var publishProjectOperation = project.PublishProjectOperation;
            if (publishProjectOperation == null)
            {
                return false;
            }

            return publishProjectOperation.Status == PublicationStatus.NotStarted;
        }
    }
}
