/*
 * Allows a project operation only if the project passes the license check, and tells the user why
 * when it does not. IsSatisfiedBy asks ProjectLicenseUtils for a verdict and a reason, shows a
 * message on refusal, and returns the verdict. Equality treats all instances of this class as the
 * same specification.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.ProjectManagement.Specification
{
    /// <summary>
    /// The specification to check the state of is project allowed.
    /// </summary>
    public class IsProjectAllowedSpecification : IProjectOperationSpecification
    {
        private readonly IMessageService _messageService;
        private readonly ITranslationProviderService _translationProviderService;

        /// <summary>
        /// The specification to initialize a new instance of IsProjectAllowedSpecification.
        /// </summary>
        /// <param name="messageService">The specification provides the UI messager.</param>
        public IsProjectAllowedSpecification(IMessageService messageService, ITranslationProviderService translationProviderService)
        {
            _messageService = messageService;
            _translationProviderService = translationProviderService;
        }

        /// <inheritdoc/>
        public bool IsSatisfiedBy(IProject project)
        {
            var isAllowed = ProjectLicenseUtils.IsProjectAllowed(project, _translationProviderService, out var notAllowedReason);

            if (!isAllowed)
            {
                // A refusal with no reason is reported as a missing project directory, shown as
                // information rather than as an error.
                if(notAllowedReason == null)
                {
                    _messageService.ShowInformation(StringResources.Project_DirectoryNotFound);
                }
                else
                {
                    _messageService.ShowError(notAllowedReason);
                }

                return false;
            }

            return true;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // The injected services are ignored, so any two instances compare equal.
            return obj is IsProjectAllowedSpecification;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // A constant hash keeps GetHashCode consistent with Equals, which treats every
            // instance as equal.
            return 23748339;
        }
    }
}
