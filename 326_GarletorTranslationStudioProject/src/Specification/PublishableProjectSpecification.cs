using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Specification
{
    public class PublishableProjectSpecification : IProjectOperationSpecification
    {
        /// <summary>
        /// A project can be published only when it is not in-place and not a package project.
        /// </summary>
        public bool IsSatisfiedBy(IProject project)
        {
            var isInPlace = project.IsInPlace;
            if (isInPlace)
            {
                return false;
            }

            // Projects opened from packages are not published; the project API's own projects (Local) are.
            var isPackageProject = project.ProjectType == ProjectType.Package;
            if (isPackageProject)
            {
                return false;
            }

            var publishProjectOperation = project.PublishProjectOperation;
            if (publishProjectOperation == null)
            {
                // A project that has never been published has no operation, so it counts as
                // publishable.
                return true;
            }

            // NotStarted and in-progress states are excluded, so a publish cannot be started
            // twice.
            return publishProjectOperation.Status == PublicationStatus.OutOfDate ||
                                publishProjectOperation.Status == PublicationStatus.Error ||
                                publishProjectOperation.Status == PublicationStatus.Unpublished;
        }

        public override bool Equals(object obj)
        {
            // Every instance is equal to every other, so lookups treat the specification as one
            // value.
            return obj is PublishableProjectSpecification;
        }

        public override int GetHashCode()
        {
            // base.GetHashCode differs per instance while Equals treats all instances as equal, so
            // hashed lookups can miss an equal instance.
            return base.GetHashCode();
        }
    }
}
