/*
 * A project-operation specification that blocks secure projects when Studio is not in secure mode.
 * When it blocks a project, it also tells the user why.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Specification
{
    public class SecureProjectNotAllowedSpecification : IProjectOperationSpecification
    {
        private readonly IMessageService _messageService;
        private readonly bool _isSecureMode;

        public SecureProjectNotAllowedSpecification(IMessageService messageService, bool isSecureMode)
        {
            _messageService = messageService;
            _isSecureMode = isSecureMode;
        }

        public bool IsSatisfiedBy(IProject project)
        {
            // A null project passes. Only a secure project combined with a non-secure mode flag is
            // rejected.
            if (project is not null && project.IsSecure && !_isSecureMode)
            {
                // The information message is shown as a side effect of evaluating, before false is
                // returned.
                _messageService.ShowInformation(StringResources.SecureStudioOpenProject);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Equality is by type alone. The constant hash code keeps GetHashCode consistent with it.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is SecureProjectNotAllowedSpecification;
        }

        public override int GetHashCode()
        {
            return 93084711;
        }
    }
}
