/*
 * Returns true only for a non-null project that is already published. All instances count as
 * equal, and a constant hash code keeps that consistent.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Specification
{
    public class ServerProjectSpecification:IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            if (project == null)
            {
                return false;
            }

            return project.IsPublished;
        }

        public override bool Equals(object obj)
        {
            return obj is ServerProjectSpecification;
        }

        public override int GetHashCode()
        {
            // A fixed value, because Equals treats any two instances as equal.
            return 23140795;
        }
    }
}
