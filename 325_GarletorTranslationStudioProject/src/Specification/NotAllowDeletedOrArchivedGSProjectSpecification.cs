using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectManagement.Specification
{
    /// <summary>
    /// The specification to check the state of the deleted or achived GS project.
    /// </summary>
    public class NotAllowDeletedOrArchivedGSProjectSpecification : IProjectOperationSpecification
    {
        private readonly IMessageService _messageService;

        /// <summary>
        /// The specification to initialize a new instance of deleted or achived GS project.
        /// </summary>
        /// <param name="messageService">The specification provides the UI messager.</param>
        public NotAllowDeletedOrArchivedGSProjectSpecification(IMessageService messageService)
        {
            _messageService = messageService;
        }

        /// <inheritdoc/>
        public bool IsSatisfiedBy(IProject project)
        {
            // Projects never published to a server have no publish operation and always pass; only
            // a deleted or archived status prompts the user.
            if (project.PublishProjectOperation != null
                && (project.PublishProjectOperation.Status == PublicationStatus.Deleted
                || project.PublishProjectOperation.Status == PublicationStatus.Archived))
            {
                var message = StringResources.OpenDeletedServerProjectWarning;
                // Archived takes its own warning text; every other status reaching here is
                // Deleted.
                if (project.PublishProjectOperation.Status == PublicationStatus.Archived)
                    message = StringResources.OpenArchivedServerProjectWarning;

                var response = _messageService.ShowOkCancelWarning(message);

                // Only Cancel blocks opening; any other button counts as consent to open the
                // deleted or archived project.
                if (response == Platform.Interfaces.UI.Buttons.Cancel)
                {
                    return false;
                }
            }

            return true;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Instances hold no state that affects equality, so any two are equal and share the
            // fixed hash code below.
            return obj is NotAllowDeletedOrArchivedGSProjectSpecification;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return 61663999;
        }
    }
}
