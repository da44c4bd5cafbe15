/*
 * Carries the publication status set by the publish-initiation operation, with fields for a
 * progress description and percentage.
 */
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    public class InitiatePublishProjectPackageOperationResult
    {
        public PublicationStatus Status { get; set; }

        public string CurrentOperationDescription { get; set; }

        public int PercentComplete { get; set; }
    }
}
