/*
 * A project-operation specification that ignores the project and depends only on whether Studio is
 * in secure mode.
 */
using Garletor.ProjectApi;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.Specification
{
    /// <summary>
    /// Satisfied only when Studio is in secure mode.
    /// </summary>
    public class SecureModeSpecification : IProjectOperationSpecification 
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return StudioPlatform.Studio.IsSecureMode;
        }

        /// <summary>
        /// The class has no state, so any two instances are equal. The constant hash keeps
        /// GetHashCode consistent with that.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is SecureModeSpecification;
        }

        public override int GetHashCode()
        {
            return 87381947;
        }
    }
}
